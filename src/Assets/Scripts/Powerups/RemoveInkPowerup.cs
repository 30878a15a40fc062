public class RemoveInkPowerup : ActivePowerup
{
}
