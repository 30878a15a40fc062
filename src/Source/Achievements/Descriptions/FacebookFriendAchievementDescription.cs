/*
 * An achievement description with no XML fields of its own; it only creates a
 * FacebookFriendAchievement bound to itself and the manager.
 */
namespace Achievements.Descriptions
{
	public class FacebookFriendAchievementDescription : AchievementDescription
	{
		public FacebookFriendAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new FacebookFriendAchievement(this, achievementManager);
		}
	}
}
