/*
 * An achievement description with no XML fields of its own; it creates a ScoreAchievement bound to
 * itself and the manager.
 */
namespace Achievements.Descriptions
{
	public class ScoreAchievementDescription : AchievementDescription
	{
		public ScoreAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new ScoreAchievement(this, achievementManager);
		}
	}
}
