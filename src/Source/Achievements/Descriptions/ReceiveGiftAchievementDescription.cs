/*
 * An achievement description with no XML fields of its own; it only creates a
 * ReceiveGiftAchievement bound to itself and the manager.
 */
namespace Achievements.Descriptions
{
	public class ReceiveGiftAchievementDescription : AchievementDescription
	{
		public ReceiveGiftAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new ReceiveGiftAchievement(this, achievementManager);
		}
	}
}
