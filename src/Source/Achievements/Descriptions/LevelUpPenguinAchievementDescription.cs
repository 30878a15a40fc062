/*
 * Reads a level attribute after the base XML fields, and creates a LevelUpPenguinAchievement bound
 * to this description and the achievement manager.
 */
using System.Xml.Linq;

namespace Achievements.Descriptions
{
	public class LevelUpPenguinAchievementDescription : AchievementDescription
	{
		public int level;

		public LevelUpPenguinAchievementDescription()
		{
		}

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			// Without a level attribute the field stays 0.
			this.level = Description.ParseIntXmlAttribute(element, "level", 0);
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new LevelUpPenguinAchievement(this, achievementManager);
		}
	}
}
