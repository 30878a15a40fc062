/*
 * Counts powerups picked up during play across all runs. Each pickup event raises the stored value
 * by one, whatever the powerup is.
 */
using UnityEngine;
using Achievements.Descriptions;
using Powerups;

namespace Achievements
{
	public class CollectIngamePowerupAchievement : Achievement
	{
		public CollectIngamePowerupAchievementDescription collectIngamePowerupAchievementDescription
		{
			get
			{
				return description as CollectIngamePowerupAchievementDescription;
			}
		}

		public CollectIngamePowerupAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
		{
		}

		public override void RegisterListeners ()
		{
			if(GameEventManager.instance != null)
			{
				// If the event manager is null here, nothing is subscribed and pickups are not
				// counted.
				GameEventManager.instance.PowerupPickedUpEvent += OnPowerupPickedUpEvent;
			}
		}

		public override void RemoveListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.PowerupPickedUpEvent -= OnPowerupPickedUpEvent;
			}
		}

		public void OnPowerupPickedUpEvent (PowerupDescription powerupDescription)
		{
			// The powerup argument is ignored, so every powerup type counts the same.
			TryReportProgress(achievementValue + 1);
		}
	}
}
