/*
 * A challenge item description that reads an optional times group and Open Graph settings from
 * XML. It creates ChallengeItems for the player, and subclasses decide which tasks a session gets.
 */
using Requirements;
using System.Collections.Generic;
using System.Xml.Linq;

public abstract class ChallengeDescription : ItemDescription
{
	public QuestTimeGroupDescription timeGroup = new QuestTimeGroupDescription();
	public FacebookOpenGraphDescription facebookOpenGraphDescription;

	public ChallengeDescription()
	{
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		XElement timesElement = element.Element("times");
		// Without a times element, the time group keeps its default-constructed instance.
		if (timesElement != null) {
			timeGroup.InitializeFromXml(timesElement);
		}
		facebookOpenGraphDescription = ParseFacebookOpenGraphDescriptionFromChildXmlElement(element, "facebookOpenGraph");
	}

	public override Item.BaseItem CreateItem()
	{
		return CreateChallengeItem();
	}

	public ChallengeItem CreateChallengeItem()
	{
		return new ChallengeItem(this);
	}

	/// <summary>
	/// ChallengeItem calls this each time it opens a session, passing the current time.
	/// </summary>
	public abstract List<ChallengeTaskDescription> PickChallengeTasks(System.DateTime dateTime);
}
