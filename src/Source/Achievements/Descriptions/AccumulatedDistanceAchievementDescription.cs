/*
 * Reads a penguinId attribute from the achievement's XML after the base fields, and creates an
 * AccumulatedDistanceAchievement bound to this description and the manager.
 */
using System.Xml.Linq;

namespace Achievements.Descriptions
{
	public class AccumulatedDistanceAchievementDescription : AchievementDescription
	{
		public int penguinId;

		public AccumulatedDistanceAchievementDescription()
		{
		}

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			// A missing penguinId attribute leaves the field at 0.
			this.penguinId = Description.ParseIntXmlAttribute(element, "penguinId", 0);
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new AccumulatedDistanceAchievement(this, achievementManager);
		}
	}
}
