/*
 * Announces the local player's next level and shows its loot rewards, one per entry, hiding unused
 * entries and laying out the shown ones with PositionInGrid. The loot is created once in Show and
 * passed to TryToLevelUp when the menu is disabled, which is skipped while the app is quitting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelUpMenu : MenuElement
{
	public UILabel levelLabel;
	public LevelUpRewardEntry[] rewardEntries;

	private Loots loots;

	private void OnDisable()
	{
		if (!MainController.instance.quit)
		{
			MainController.instance.localPlayer.TryToLevelUp(loots);
		}
	}

	public void Show()
	{
		menuBase.Activate();

		LevelDescription levelDescription = MainController.instance.localPlayer.GetNextLevel();
		levelLabel.text = levelDescription.level.ToString();

		loots = null;
		if (levelDescription.lootable != null)
		{
			loots = levelDescription.lootable.CreateLoots(new EarnEventSource(EarnEventSourceType.LevelUp));
		}

		List<GameObject> rewardObjects = new List<GameObject>();
		for (int i = 0; i < rewardEntries.Length; i++)
		{
			LevelUpRewardEntry entry = rewardEntries[i];
			// Entries past the reward count, or all of them when the level has no lootable, are
			// hidden.
			if (loots != null && i < loots.rewards.Count)
			{
				entry.gameObject.SetActive(true);
				entry.SetLootReward(loots.rewards[i]);
				rewardObjects.Add(entry.gameObject);
			}
			else
			{
				entry.gameObject.SetActive(false);
			}
		}

		Utils.GameObjectUtils.PositionInGrid(rewardObjects, Vector3.zero, 160, 0, 0);
	} 
}
