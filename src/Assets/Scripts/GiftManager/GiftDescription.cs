using System.Xml.Linq;

public class GiftDescription : Description
{
	public int requestItemId;
	public Lootable lootable;
	public string messageToken;
	public string actionType;
	public string graphObjectId;
	public string icon;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		requestItemId = ParseIntXmlAttribute(element, "requestItemId", -1);
		lootable = Lootable.ParseXml(element, "loot");
		messageToken = ParseStringXmlAttribute(element, "messageToken");
		actionType = ParseStringXmlAttribute(element, "actionType");
		graphObjectId = ParseStringXmlAttribute(element, "graphObjectId");
		icon = ParseStringXmlAttribute(element, "icon");
	}
}
