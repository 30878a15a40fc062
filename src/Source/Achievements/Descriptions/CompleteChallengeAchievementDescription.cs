/*
 * Reads a challengeId attribute after the base XML fields, and creates a
 * CompleteChallengeAchievement that is bound to this description and the achievement manager.
 */
using System.Xml.Linq;

namespace Achievements.Descriptions
{
	public class CompleteChallengeAchievementDescription : AchievementDescription
	{
		public int challengeId;

		public CompleteChallengeAchievementDescription()
		{
		}

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			// Without a challengeId attribute the field stays 0.
			this.challengeId = Description.ParseIntXmlAttribute(element, "challengeId", 0);
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new CompleteChallengeAchievement(this, achievementManager);
		}
	}
}
