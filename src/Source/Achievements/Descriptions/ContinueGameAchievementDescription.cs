/*
 * Reads a continuePowerupId attribute after the base XML fields, and creates a
 * ContinueGameAchievement that is bound to this description and the achievement manager.
 */
using System.Xml.Linq;

namespace Achievements.Descriptions
{
	public class ContinueGameAchievementDescription : AchievementDescription
	{
		public int continuePowerupId;

		public ContinueGameAchievementDescription()
		{
		}

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			// Without a continuePowerupId attribute the field stays 0.
			this.continuePowerupId = Description.ParseIntXmlAttribute(element, "continuePowerupId", 0);
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new ContinueGameAchievement(this, achievementManager);
		}
	}
}
