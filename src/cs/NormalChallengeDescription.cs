/*
 * Challenge whose tasks come from the "taskGroup" children of a "tasks" element, with one task
 * picked from each group.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;

public class NormalChallengeDescription : ChallengeDescription
{
	public int defaultTaskId;
	public List<ChallengeTaskGroupEntryDescription> challengeTaskGroupEntryDescriptions;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
						
		// The list is created even when "tasks" is absent, so PickChallengeTasks then returns an
		// empty list.
		challengeTaskGroupEntryDescriptions = new List<ChallengeTaskGroupEntryDescription>();
		XElement tasksElement = element.Element("tasks");
		if (tasksElement != null)
		{
			foreach (var taskElement in tasksElement.Elements("taskGroup"))
			{
				ChallengeTaskGroupEntryDescription challengeTaskGroupDescription = new ChallengeTaskGroupEntryDescription();
				challengeTaskGroupDescription.InitializeFromXml(taskElement);
				challengeTaskGroupEntryDescriptions.Add(challengeTaskGroupDescription);
			}
		}
	}

	/// <summary>
	/// Returns one task per group, in XML order; for example, three taskGroup elements give three
	/// tasks, each chosen by its group's PickChallengeTask.
	/// </summary>
	public override List<ChallengeTaskDescription> PickChallengeTasks(DateTime dateTime)
	{
		List<ChallengeTaskDescription> tasks = new List<ChallengeTaskDescription>();
		foreach (var challengeTaskGroup in challengeTaskGroupEntryDescriptions)
		{
			tasks.Add(challengeTaskGroup.PickChallengeTask());
		}
		return tasks;
	}
}
