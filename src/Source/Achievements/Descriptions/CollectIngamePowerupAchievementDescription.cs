/*
 * An achievement description with no extra XML fields; it only creates a
 * CollectIngamePowerupAchievement bound to itself and the given manager.
 */
namespace Achievements.Descriptions
{
	public class CollectIngamePowerupAchievementDescription : AchievementDescription
	{
		public CollectIngamePowerupAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new CollectIngamePowerupAchievement(this, achievementManager);
		}
	}
}
