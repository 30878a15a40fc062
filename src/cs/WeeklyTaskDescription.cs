/*
 * Pairs a week number with the id of that week's challenge task, both read from XML with default
 * 0.
 */
using System.Xml.Linq;

public class WeeklyTaskDescription : Description
{
	public int taskId;
	public int week;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		taskId = Description.ParseIntXmlAttribute(element, "taskId", 0);
		week = Description.ParseIntXmlAttribute(element, "week", 0);
	}
}
