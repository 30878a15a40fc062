/*
 * Counts screen-splatter events across runs and raises the stored value by one for each.
 */
using UnityEngine;
using Achievements.Descriptions;

namespace Achievements
{
	public class CollideMushroomAchievement : Achievement
	{
		public CollideMushroomAchievementDescription collideMushroomAchievementDescription
		{
			get
			{
				return description as CollideMushroomAchievementDescription;
			}
		}

		public CollideMushroomAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
		{
		}

		public override void RegisterListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.ScreenSplatterEvent += OnScreenSplatterEvent;
			}
		}

		public override void RemoveListeners ()
		{
			// Removes the same handler that RegisterListeners added. With no event manager, it
			// does nothing.
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.ScreenSplatterEvent -= OnScreenSplatterEvent;
			}
		}

		public void OnScreenSplatterEvent (ControllerColliderHit collision)
		{
			// The collision data is not read. Each splatter adds exactly one, so a stored value of
			// 4 becomes 5.
			TryReportProgress(achievementValue + 1);
		}
	}
}
