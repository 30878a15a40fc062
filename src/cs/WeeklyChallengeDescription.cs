/*
 * Challenge that picks one task per week from per-year schedules read from "weeklyTasks" elements.
 * When the week has no entry it falls back to defaultTaskId.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;

public class WeeklyChallengeDescription : ChallengeDescription
{
	public int defaultTaskId;
	public Dictionary<int, WeeklyTasksDescription> weeklyTasksDescriptionMap = new Dictionary<int, WeeklyTasksDescription>();
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		defaultTaskId = Description.ParseIntXmlAttribute(element, "defaultTaskId", 0);

		foreach (var weeklyTaskElement in element.Elements("weeklyTasks"))
		{
			WeeklyTasksDescription weeklyTasksDescription = new WeeklyTasksDescription();
			weeklyTasksDescription.InitializeFromXml(weeklyTaskElement);
			// Years are keys, so two weeklyTasks elements with the same year make Add throw.
			weeklyTasksDescriptionMap.Add(weeklyTasksDescription.year, weeklyTasksDescription);
		}
	}

	public override List<ChallengeTaskDescription> PickChallengeTasks(DateTime dateTime)
	{
		int taskId = defaultTaskId;

		// The time group's first quest time must be a QuestTimeEveryWeekDescription, because the
		// as-cast gives null otherwise.
		QuestTimeEveryWeekDescription questTimeEveryWeek = timeGroup.questTimes[0] as QuestTimeEveryWeekDescription;
		int year = dateTime.Year;
		int weekInYear = questTimeEveryWeek.GetWeekInYear(dateTime);
		
		WeeklyTasksDescription weeklyTasksDescription;
		if (weeklyTasksDescriptionMap.TryGetValue(year, out weeklyTasksDescription) == false)
		{
			// A year with no schedule uses the map's first enumerated entry, and First throws when
			// the map is empty.
			weeklyTasksDescription = weeklyTasksDescriptionMap.First().Value;
		}

		// Wraps non-negative weeks into 0 to 51; for example, week 52 becomes 0, so an entry for
		// week 52 never matches.
		weekInYear %= 52;

		foreach (var weeklyTaskDescription in weeklyTasksDescription.weeklyTaskDescriptions)
		{
			if (weeklyTaskDescription.week == weekInYear)
			{
				taskId = weeklyTaskDescription.taskId;
				break;
			}
		}
		
		// Returns a single-entry list holding the task description found for the chosen id.
		return new List<ChallengeTaskDescription>() { DescriptionDatabase.FindDescription<ChallengeTaskDescription>(taskId) };
	}
}
