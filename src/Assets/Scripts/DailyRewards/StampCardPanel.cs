using UnityEngine;
using Utils;

public class StampCardPanel : MenuElement
{
	public UILabel dayLabel;
	public UIGrid dayGrid;
	public GameObject dayEntryPrefab;
	public LevelUpRewardEntry[] rewardEntries;

	public void Show(StampCardDescription stampCard, DailyRewardProgress progress)
	{
		menuBase.Activate();

		progress.Claim(DateTimeManager.instance.Now);
		int day = progress.daysClaimed;
		dayLabel.text = day.ToString();

		Loots loots = null;
		StampCardRewardDescription reward = stampCard.GetRewardForDay(day);
		if (reward != null && reward.lootable != null)
		{
			loots = reward.lootable.CreateLoots(new EarnEventSource(EarnEventSourceType.Others));
		}

		for (int i = 0; i < rewardEntries.Length; i++)
		{
			bool hasReward = loots != null && i < loots.rewards.Count;
			rewardEntries[i].gameObject.SetActive(hasReward);
			if (hasReward)
			{
				rewardEntries[i].SetLootReward(loots.rewards[i]);
			}
		}

		if (loots != null)
		{
			loots.AddToPlayer(MainController.instance.localPlayer);
		}

		ShowDays(stampCard.totalDays, day);

		GameEventManager.instance.NotifyDailyBonusStamped(day);
		MainController.instance.SaveGame();
	}

	private void ShowDays(int totalDays, int daysClaimed)
	{
		GameObjectUtils.DestroyAllChildrenImmediate(dayGrid.transform);

		for (int day = 1; day <= totalDays; day++)
		{
			GameObject entry = GameObjectUtils.InstantiateGameObject(dayEntryPrefab, dayGrid.transform);
			entry.name = day.ToString("00");
			entry.GetComponentInChildren<UILabel>().text = day.ToString();
			GameObjectUtils.FindChildWithName(entry.transform, "Stamp").SetActive(day <= daysClaimed);
		}

		dayGrid.Reposition();
	}
}
