/*
 * Accumulates the amounts from accepted gifts. Each gift-accepted event adds its amount to the
 * stored value.
 */
using UnityEngine;
using Achievements.Descriptions;

namespace Achievements
{
	public class ReceiveGiftAchievement : Achievement
	{
		public ReceiveGiftAchievementDescription receiveGiftAchievementDescription
		{
			get
			{
				return description as ReceiveGiftAchievementDescription;
			}
		}

		public ReceiveGiftAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
		{
		}

		public override void RegisterListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.GiftAcceptedEvent += OnGiftAccepted;
			}
		}

		public override void RemoveListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.GiftAcceptedEvent -= OnGiftAccepted;
			}
		}

		public void OnGiftAccepted (int amount)
		{
			// For example, a stored value of 4 and a gift of 3 reports 7. An amount of 0 reports
			// the value unchanged.
			TryReportProgress(achievementValue + amount);
		}
	}
}
