/*
 * Reads a penguinId attribute after the base XML fields, and creates an UnlockPenguinAchievement
 * that watches for that item being added to the local player.
 */
using System.Xml.Linq;

namespace Achievements.Descriptions
{
	public class UnlockPenguinAchievementDescription : AchievementDescription
	{
		public int penguinId;

		public UnlockPenguinAchievementDescription()
		{
		}

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			// The achievement compares this value with the id of each added item's description;
			// without the attribute it stays 0.
			this.penguinId = Description.ParseIntXmlAttribute(element, "penguinId", 0);
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new global::Achievements.UnlockPenguinAchievement(this, achievementManager);
		}
	}
}
