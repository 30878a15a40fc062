/*
 * An achievement description with no extra XML fields; it only creates a
 * CollideMushroomAchievement bound to itself and the given manager.
 */
namespace Achievements.Descriptions
{
	public class CollideMushroomAchievementDescription : AchievementDescription
	{
		public CollideMushroomAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new CollideMushroomAchievement(this, achievementManager);
		}
	}
}
