/*
 * An achievement description with no XML fields of its own; it only creates a
 * CollectCoinAchievement bound to itself and the manager.
 */
namespace Achievements.Descriptions
{
	public class CollectCoinAchievementDescription : AchievementDescription
	{
		public CollectCoinAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new CollectCoinAchievement(this, achievementManager);
		}
	}
}
