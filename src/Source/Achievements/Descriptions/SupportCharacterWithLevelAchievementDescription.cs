/*
 * An achievement description with no extra XML fields; it only creates a
 * SupportCharacterWithLevelAchievement that is bound to itself and the given achievement manager.
 */
namespace Achievements.Descriptions
{
	public class SupportCharacterWithLevelAchievementDescription : AchievementDescription
	{
		public SupportCharacterWithLevelAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new SupportCharacterWithLevelAchievement(this, achievementManager);
		}
	}
}
