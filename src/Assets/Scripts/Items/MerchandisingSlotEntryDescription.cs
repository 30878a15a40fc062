using System.Xml.Linq;

public class MerchandisingSlotEntryDescription : Description
{
	public int itemId;
	public Requirements.RequirementGroup requirements;

	public ItemDescription itemDescription
	{
		get { return DescriptionDatabase.FindDescription<ItemDescription>(itemId); }
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);

		itemId = ParseIntXmlAttribute(element, "itemId", 0);
		requirements = ParseRequirementGroupFromChildXmlElement(element, "requirements");
	}

	public bool IsAvailable()
	{
		return requirements == null || requirements.IsSatisfied(null);
	}
}
