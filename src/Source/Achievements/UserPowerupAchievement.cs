/*
 * Counts each use of a matching powerup as one step of progress toward the achievement. It
 * subscribes to GameEventManager's PowerupUsedEvent, and only when that manager exists. A powerup
 * matches by its id, or by its runtime type name when a type is configured.
 */
using Achievements.Descriptions;

namespace Achievements
{
	public class UserPowerupAchievement : Achievement
	{
		public UserPowerupAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public UsePowerupAchievementDescription usePowerupAchievementDescription {
			get {
				return this.description as UsePowerupAchievementDescription;
			}
		}

		public override void RegisterListeners()
		{
			// With no GameEventManager instance nothing is subscribed, and no progress can be
			// made.
			if (GameEventManager.instance != null) {
				GameEventManager.instance.PowerupUsedEvent += new System.Action<Powerups.PowerupDescription>(this.OnPowerupUsedEvent);
			}
		}

		public override void RemoveListeners()
		{
			if (GameEventManager.instance != null) {
				GameEventManager.instance.PowerupUsedEvent -= new System.Action<Powerups.PowerupDescription>(this.OnPowerupUsedEvent);
			}
		}

		public void OnPowerupUsedEvent(Powerups.PowerupDescription powerupDescription)
		{
			// An id match takes priority; the else-if keeps a powerup that matches both ways from
			// counting twice.
			if (powerupDescription.id == usePowerupAchievementDescription.powerupId) {
				TryReportProgress(achievementValue + 1);
			} else if (usePowerupAchievementDescription.powerupDescriptionType != null && powerupDescription.GetType().ToString() == usePowerupAchievementDescription.powerupDescriptionType) {
				TryReportProgress(achievementValue + 1);
			}
		}
	}
}
