/*
 * Reads the target token count ("count", default 0) and a token prefab name ("tokenPrefab",
 * default null) from XML, and creates a CollectibleTask.
 */
using System.Xml.Linq;

public class CollectibleTaskDescription : ChallengeTaskDescription
{
	public int count;
	public string tokenPrefab;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		count = Description.ParseIntXmlAttribute(element, "count", 0);
		tokenPrefab = Description.ParseStringXmlAttribute(element, "tokenPrefab", null);
	}
	
	public override ChallengeTask CreateChallengeTask()
	{
		return new CollectibleTask(this);
	}
}
