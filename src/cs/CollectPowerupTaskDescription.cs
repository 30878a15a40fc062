/*
 * Reads the target powerup count from the "count" attribute (0 when absent) and creates a
 * CollectPowerupTask for it.
 */
using System.Xml.Linq;

public class CollectPowerupTaskDescription : ChallengeTaskDescription
{
	public int count;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		count = Description.ParseIntXmlAttribute(element, "count", 0);
	}
	
	public override ChallengeTask CreateChallengeTask()
	{
		return new CollectPowerupTask(this);
	}
}
