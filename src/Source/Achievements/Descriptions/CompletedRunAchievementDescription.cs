/*
 * An achievement description with no extra XML fields; it only creates a CompletedRunAchievement
 * that is bound to itself and the given achievement manager.
 */
namespace Achievements.Descriptions
{
	public class CompletedRunAchievementDescription : AchievementDescription
	{
		public CompletedRunAchievementDescription()
		{
		}

		public override global::Achievements.Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new global::Achievements.CompletedRunAchievement(this, achievementManager);
		}
	}
}
