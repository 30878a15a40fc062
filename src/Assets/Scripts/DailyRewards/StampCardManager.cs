using System;
using Utils;

public class StampCardManager : SingletonBehaviour {
	public static StampCardManager instance { get { return GetInstance<StampCardManager>(); } }

	private void Awake() {
		RegisterInstance();
	}

	private void OnDestroy() {
		RemoveInstance();
	}

	public bool ShouldShowStampCard() {
		DateTime now = DateTimeManager.instance.Now;
		DailyRewardProgress progress = MainController.instance.localPlayer.dailyRewardProgress;
		progress.Update(now);

		StampCardDescription stampCard = FindStampCard(now);
		return stampCard != null && progress.IsClaimable(now) && progress.daysClaimed < stampCard.totalDays;
	}

	public void ShowStampCard() {
		StampCardDescription stampCard = FindStampCard(DateTimeManager.instance.Now);
		Menus.instance.stampCardMenu.Show(stampCard, MainController.instance.localPlayer.dailyRewardProgress);
	}

	public void HideStampCard() {
		Menus.instance.stampCardMenu.menuBase.Deactivate();
	}

	private StampCardDescription FindStampCard(DateTime now) {
		StampCardDescription anyMonth = null;
		foreach (StampCardDescription stampCard in DescriptionDatabase.FindDescriptions<StampCardDescription>()) {
			if (stampCard.month == now.Month) {
				return stampCard;
			}
			if (stampCard.month == 0) {
				anyMonth = stampCard;
			}
		}
		return anyMonth;
	}
}
