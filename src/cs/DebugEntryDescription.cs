using System.Collections.Generic;
using System.Xml.Linq;

public class DebugEntryDescription : Description
{
	public List<DebugActionDescription> actions = new List<DebugActionDescription>();

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		foreach (XElement actionElement in element.Elements())
		{
			DebugActionDescription action = DebugXmlToTypeMappings.CreateInstanceFromXmlName(actionElement.Name.ToString()) as DebugActionDescription;
			if (action != null)
			{
				action.InitializeFromXml(actionElement);
				actions.Add(action);
			}
		}
	}

	public void Start()
	{
		foreach (DebugActionDescription action in actions)
		{
			action.Start();
		}
	}
}
