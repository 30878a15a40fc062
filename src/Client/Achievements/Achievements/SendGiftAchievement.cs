/*
 * Accumulates the amounts of sent gifts, adding each sent event's amount to the stored value.
 */
using UnityEngine;
using Achievements.Descriptions;

namespace Achievements
{
	public class SendGiftAchievement : Achievement
	{
		public SendGiftAchievementDescription sendGiftAchievementDescription
		{
			get
			{
				return description as SendGiftAchievementDescription;
			}
		}

		public SendGiftAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
		{
		}

		public override void RegisterListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.GiftSentEvent += OnGiftSent;
			}
		}

		public override void RemoveListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.GiftSentEvent -= OnGiftSent;
			}
		}

		public void OnGiftSent (int amount)
		{
			// For example, sending 2 when 5 is already stored reports 7.
			TryReportProgress(achievementValue + amount);
		}
	}
}
