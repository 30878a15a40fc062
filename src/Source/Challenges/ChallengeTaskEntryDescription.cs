/*
 * One task reference in a challenge XML group, holding the id of the task description; without a
 * taskId attribute the id is 0.
 */
using System.Xml.Linq;

public class ChallengeTaskEntryDescription : Description
{
	public int taskId;

	public ChallengeTaskEntryDescription()
	{
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		taskId = ParseIntXmlAttribute(element, "taskId", 0);
	}
}
