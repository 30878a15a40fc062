/*
 * An achievement description with no extra XML fields; it only creates an
 * OvertakeFriendScoreAchievement bound to itself and the given manager.
 */
namespace Achievements.Descriptions
{
	public class OvertakeFriendScoreAchievementDescription : AchievementDescription
	{
		public OvertakeFriendScoreAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new OvertakeFriendScoreAchievement(this, achievementManager);
		}
	}
}
