/*
 * An achievement description with no XML fields of its own; it only creates a SendGiftAchievement
 * bound to itself and the manager.
 */
namespace Achievements.Descriptions
{
	public class SendGiftAchievementDescription : AchievementDescription
	{
		public SendGiftAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new SendGiftAchievement(this, achievementManager);
		}
	}
}
