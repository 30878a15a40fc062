/*
 * Holds the letters a CollectLetterTask must gather, read from the "letters" attribute (null when
 * absent), and creates that task.
 */
using System.Xml.Linq;
using Utils;

public class CollectLetterTaskDescription : ChallengeTaskDescription
{
	public string letters;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		letters = Description.ParseStringXmlAttribute(element, "letters", null);
	}
	
	public override ChallengeTask CreateChallengeTask()
	{
		return new CollectLetterTask(this);
	}
}
