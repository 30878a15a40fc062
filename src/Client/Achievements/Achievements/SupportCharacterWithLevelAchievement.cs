/*
 * Tracks the highest level among purchased support characters. Whenever a purchased character's
 * level is above the stored value, that level is reported.
 */
using UnityEngine;
using Achievements.Descriptions;
using Item;

namespace Achievements
{
	public class SupportCharacterWithLevelAchievement : Achievement
	{
		public SupportCharacterWithLevelAchievementDescription supportCharacterWithLevelAchievementDescription
		{
			get
			{
				return description as SupportCharacterWithLevelAchievementDescription;
			}
		}

		public SupportCharacterWithLevelAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
		{
		}

		public override void RegisterListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.PurchasedSupportCharacterEvent += OnPurchasedSupportCharacterEvent;
			}
		}

		public override void RemoveListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.PurchasedSupportCharacterEvent -= OnPurchasedSupportCharacterEvent;
			}
		}

		public void OnPurchasedSupportCharacterEvent (SupportCharacter supportCharacter)
		{
			// Lower or equal levels are ignored. With a stored value of 3, a level-5 purchase
			// reports 5, and a later level-4 purchase reports nothing.
			if(supportCharacter.level > achievementValue)
			{
				TryReportProgress(supportCharacter.level);
			}
		}
	}
}
