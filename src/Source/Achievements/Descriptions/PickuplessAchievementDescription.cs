/*
 * An achievement description with no XML fields of its own; it only creates a
 * PickuplessAchievement bound to itself and the manager.
 */
namespace Achievements.Descriptions
{
	public class PickuplessAchievementDescription : AchievementDescription
	{
		public PickuplessAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new PickuplessAchievement(this, achievementManager);
		}
	}
}
