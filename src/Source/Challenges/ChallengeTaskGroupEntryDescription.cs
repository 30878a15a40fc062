/*
 * A group of candidate tasks read from the task child elements. PickChallengeTask chooses one
 * entry at random and returns the task description with that entry's taskId from the description
 * database.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Utils;

public class ChallengeTaskGroupEntryDescription : Description
{
	public List<ChallengeTaskEntryDescription> challengeTaskEntryDescriptions;

	public ChallengeTaskGroupEntryDescription()
	{
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		// The list is rebuilt on each call, so initializing the description again replaces its
		// entries.
		challengeTaskEntryDescriptions = new List<ChallengeTaskEntryDescription>();
		foreach (XElement childElement in element.Elements("task")) {
			ChallengeTaskEntryDescription challengeTaskEntryDescription = new ChallengeTaskEntryDescription();
			challengeTaskEntryDescription.InitializeFromXml(childElement);
			challengeTaskEntryDescriptions.Add(challengeTaskEntryDescription);
		}
	}

	public ChallengeTaskDescription PickChallengeTask()
	{
		// Each entry has the same chance, so listing a taskId twice doubles its odds.
		var picked = RandomUtils.PickRandomFromArray(challengeTaskEntryDescriptions);
		return DescriptionDatabase.FindDescription<ChallengeTaskDescription>(picked.taskId);
	}
}
