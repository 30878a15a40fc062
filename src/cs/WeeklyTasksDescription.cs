/*
 * Holds the schedule for one year: the "year" attribute (default 0) and one WeeklyTaskDescription
 * per "weeklyTask" child, kept in document order. WeeklyChallengeDescription scans this list and
 * takes the first entry whose week matches.
 */
using System.Xml.Linq;
using System.Collections.Generic;

public class WeeklyTasksDescription : Description
{
	public int year;
	public List<WeeklyTaskDescription> weeklyTaskDescriptions = new List<WeeklyTaskDescription>();

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		year = Description.ParseIntXmlAttribute(element, "year", 0);
		
		foreach (var taskElement in element.Elements("weeklyTask"))
		{
			WeeklyTaskDescription weeklyTaskDescription = new WeeklyTaskDescription();
			weeklyTaskDescription.InitializeFromXml(taskElement);
			weeklyTaskDescriptions.Add(weeklyTaskDescription);
		}
	}
}
