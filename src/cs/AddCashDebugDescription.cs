using System.Xml.Linq;

public class AddCashDebugDescription : DebugActionDescription
{
	public int amount;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		amount = Description.ParseIntXmlAttribute(element, "amount", 0);
	}

	public override void Start()
	{
		MainController.instance.localPlayer.AddCash(amount);
	}
}
