using UnityEngine;

public class StampCardPanel : MenuElement {
	public UILabel dayLabel;
	public LevelUpRewardEntry[] rewardEntries;

	public void Show(StampCardDescription stampCard, DailyRewardProgress progress) {
		menuBase.Activate();

		progress.Claim(DateTimeManager.instance.Now);
		int day = progress.daysClaimed;
		dayLabel.text = day.ToString();

		Loots loots = null;
		StampCardRewardDescription reward = stampCard.GetRewardForDay(day);
		if (reward != null && reward.lootable != null) {
			loots = reward.lootable.CreateLoots(new EarnEventSource(EarnEventSourceType.Others));
		}

		for (int i = 0; i < rewardEntries.Length; i++) {
			bool hasReward = loots != null && i < loots.rewards.Count;
			rewardEntries[i].gameObject.SetActive(hasReward);
			if (hasReward) {
				rewardEntries[i].SetLootReward(loots.rewards[i]);
			}
		}

		if (loots != null) {
			loots.AddToPlayer(MainController.instance.localPlayer);
		}

		GameEventManager.instance.NotifyDailyBonusStamped(day);
		MainController.instance.SaveGame();
	}
}
