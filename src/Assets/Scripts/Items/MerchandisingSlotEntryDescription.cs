public class MerchandisingSlotEntryDescription : Description
{
}
