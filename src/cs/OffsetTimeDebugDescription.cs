using System.Xml.Linq;

public class OffsetTimeDebugDescription : DebugActionDescription
{
	public int seconds;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		seconds = ParseDurationSecondsFromXmlAttributes(element);
	}

	public override void Start()
	{
		DateTimeManager.instance.timeOffset += seconds;
	}
}
