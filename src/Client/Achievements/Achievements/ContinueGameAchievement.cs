/*
 * Tracks use of the continue powerup. When a used powerup's id matches the description's
 * continuePowerupId, the game's extraLifeUsed value is reported as progress.
 */
using UnityEngine;
using Achievements.Descriptions;
using Powerups;

namespace Achievements
{
	public class ContinueGameAchievement : Achievement
	{
		public ContinueGameAchievementDescription continueGameAchievementDescription
		{
			get
			{
				return description as ContinueGameAchievementDescription;
			}
		}

		public ContinueGameAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
		{
		}

		public override void RegisterListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.PowerupUsedEvent += OnPowerupUsedEvent;
			}
		}

		public override void RemoveListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.PowerupUsedEvent -= OnPowerupUsedEvent;
			}
		}

		public void OnPowerupUsedEvent (PowerupDescription powerupDescription)
		{
			// Any other powerup is ignored.
			if(powerupDescription.id == continueGameAchievementDescription.continuePowerupId)
			{
				// Reports MainGame's extraLifeUsed directly instead of adding one to
				// achievementValue, so progress follows that count rather than counting events
				// here.
				TryReportProgress(MainGame.instance.extraLifeUsed);
			}
		}
	}
}
