/*
 * After any penguin levels up, counts the owned penguins whose current level reaches the
 * description's level. It reports that count only when it exceeds the stored value. MatchItem is
 * the predicate handed to the local player's item count.
 */
using UnityEngine;
using Achievements.Descriptions;
using Item;

namespace Achievements
{
	public class LevelUpPenguinAchievement : Achievement
	{
		public LevelUpPenguinAchievementDescription levelUpPenguinAchievementDescription
		{
			get
			{
				return description as LevelUpPenguinAchievementDescription;
			}
		}

		public LevelUpPenguinAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
		{
		}

		public override void RegisterListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.PenguinLevelledUpEvent += OnPenguinLevelledUpEvent;
			}
		}

		public override void RemoveListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.PenguinLevelledUpEvent -= OnPenguinLevelledUpEvent;
			}
		}

		public void OnPenguinLevelledUpEvent (PenguinItem penguinItem)
		{
			// The event's penguinItem is not used; the whole inventory is matched instead.
			// completeValue is passed to GetItemCount as its second argument.
			int count = MainController.instance.localPlayer.GetItemCount (new LocalPlayer.MatchItem(MatchItem), levelUpPenguinAchievementDescription.completeValue);

			// Only a higher count is reported. With a stored value of 2, a count of 3 reports 3,
			// while a count of 2 reports nothing.
			if(count > achievementValue)
			{
				TryReportProgress(count);
			}
		}

		private bool MatchItem (BaseItem item)
		{
			PenguinItem penguinItem = item as PenguinItem;
			// Items that are not penguins fail the as cast and are rejected. A penguin matches
			// when its current level is at least the required level.
			return penguinItem != null && penguinItem.GetCurrentLevelDescription().level >= levelUpPenguinAchievementDescription.level;
		}
	}
}
