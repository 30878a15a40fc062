using System.Xml.Linq;

public class StampCardRewardDescription : Description
{
    public int day;
    public Lootable lootable;

    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);
        day = ParseIntXmlAttribute(element, "day");
        lootable = Lootable.ParseXml(element, "loot");
    }
}
