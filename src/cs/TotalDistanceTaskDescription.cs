/*
 * Reads the target total distance as a float from the "distance" attribute (0 when absent) and
 * creates a TotalDistanceTask.
 */
using System.Xml.Linq;

public class TotalDistanceTaskDescription : ChallengeTaskDescription
{
	public float distance;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		distance = Description.ParseFloatXmlAttribute(element, "distance", 0);
	}
	
	public override ChallengeTask CreateChallengeTask()
	{
		return new TotalDistanceTask(this);
	}
}
