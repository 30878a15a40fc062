/*
 * Reads a powerupId and an optional powerupDescriptionType from XML after the base fields, and
 * creates a UserPowerupAchievement that counts matching powerup uses.
 */
using System.Xml.Linq;

namespace Achievements.Descriptions
{
	public class UsePowerupAchievementDescription : AchievementDescription
	{
		public int powerupId;
		public string powerupDescriptionType;

		public UsePowerupAchievementDescription()
		{
		}

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			this.powerupId = Description.ParseIntXmlAttribute(element, "powerupId", 0);
			// Left null when absent, so the achievement then matches by powerupId alone.
			this.powerupDescriptionType = Description.ParseStringXmlAttribute(element, "powerupDescriptionType", null);
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new UserPowerupAchievement(this, achievementManager);
		}
	}
}
