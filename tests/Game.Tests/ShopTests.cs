using System;
using UnityEngine;
using Xunit;

public class ShopTests : ShopScene
{
	[Fact]
	public void ANewInstallGetsTheCoinDoublerBackFromTheStoreWithoutARestoreEntry()
	{
		GoogleIAB.purchasesSucceed = true;
		GoogleIAB.purchaseProduct("coin_doubler");
		GoogleIAB.purchasesSucceed = false;
		Open();
		CurrencyShopTabPanel tab = CurrencyTab();
		Reopen(tab);
		Assert.Empty(tab.grid.GetComponentsInChildren<RestoreShopEntry>());
		IAPItemEntry doubler = tab.grid.GetComponentInChildren<IAPItemEntry>();
		Click(doubler);
		Assert.True(doubler == null);
		Assert.Equal(30, player.cash);
		main.LoadLocalPlayer();
		Assert.NotNull(main.localPlayer.FindItem(60015));
	}

	[Fact]
	public void EachFreeOfferPaysItsRewardAndOneTimeOffersLeaveTheList()
	{
		Open();
		FreeOfferTabPanel tab = Menu<FreeOfferTabPanel>("FreeOfferTab");
		tab.freeOfferEntryPrefab = Prefab<FreeOfferEntry>("UI/FreeOfferEntry");
		Reopen(tab);
		FreeOfferEntry[] entries = tab.grid.GetComponentsInChildren<FreeOfferEntry>();
		Assert.Equal(7, entries.Length);
		FreeOfferEntry like = Array.Find(entries, e => e.nameLabel.text == "Like us on Facebook");
		Assert.Equal("200", like.rewardLabel.text);
		Click(like);
		Assert.Equal("Thank you!\n200 coins has been added.", menus.purchaseFinishedMenu.descriptionLabel.text);
		foreach (FreeOfferEntry entry in entries)
		{
			if (entry != null)
			{
				Click(entry);
			}
		}
		Engine.Step(2);
		Assert.Equal(1000 + 200 + 300 + 100 + 50, player.coins);
		Assert.Equal(30 + 5 + 3, player.cash);
		Engine.Pause();
		Engine.Resume();
		main.LoadLocalPlayer();
		Reopen(tab);
		entries = tab.grid.GetComponentsInChildren<FreeOfferEntry>();
		Assert.Equal(new string[] { "Watch a video", "Free gems" }, Array.ConvertAll(entries, e => e.nameLabel.text));
		Assert.Equal(1650, main.localPlayer.coins);
	}

	[Fact]
	public void DuringASaleTheGemPacksSellTheSaleAmountUnderABanner()
	{
		Open();
		SetClock(new DateTime(2014, 7, 25, 12, 0, 0));
		GetCoinsButton button = Menu<GetCoinsButton>("GetCoinsButton");
		Show(button);
		Engine.Step(1);
		Assert.True(button.onSaleBanner.activeSelf);
		CurrencyShopTabPanel tab = CurrencyTab();
		Reopen(tab);
		CashShopEntry[] packs = tab.grid.GetComponentsInChildren<CashShopEntry>();
		Assert.Equal(new string[] { "50", "210" }, Array.ConvertAll(packs, p => p.nameLabel.text));
		Assert.Equal("35", packs[0].originalCashLabel.text);
		Assert.Equal("+15 gems", packs[0].extraDescriptionLabels[1].text);
		Assert.Equal("Expires in 7 d", packs[0].expiryTimeLabel.text);
		Assert.Equal("Sale: more gems for the same price!", packs[0].descriptionLabel.text);
		GoogleIAB.purchasesSucceed = true;
		Click(packs[0]);
		Assert.Equal(30 + 50, player.cash);
		SetClock(new DateTime(2014, 8, 2));
		Reopen(tab);
		Assert.Equal(new string[] { "35", "210" }, Array.ConvertAll(tab.grid.GetComponentsInChildren<CashShopEntry>(), p => p.nameLabel.text));
		SetClock(new DateTime(2026, 12, 24));
		Reopen(tab);
		Assert.Equal(new string[] { "35", "300" }, Array.ConvertAll(tab.grid.GetComponentsInChildren<CashShopEntry>(), p => p.nameLabel.text));
	}

	[Fact]
	public void ABoughtHatIsPaidForAndWornAndCanBeTakenOff()
	{
		Open();
		SelectionPenguinController penguin = Carousel(70001, "santa_hat", "scarf");
		CustomizationMenu menu = Menu<CustomizationMenu>("CustomizationMenu");
		Add<UIGrid>(Add<UIPanel>(menu, "Clothes").gameObject.AddComponent<UIDraggablePanel>(), "Grid");
		menu.clothingItemButtonPrefab = Prefab<ClothingItemEntry>("UI/ClothingItemEntry");
		menu.clothingItemButtonPrefab.GetComponent<ClothingItemEntry>().buyButton.AddComponent<ClothingItemBuyButton>();
		Show(menu);
		Engine.Step(1);
		ClothingItemEntry[] entries = menu.GetComponentsInChildren<ClothingItemEntry>();
		Assert.Equal(new string[] { "Santa hat", "Scarf" }, Array.ConvertAll(entries, e => e.nameLabel.text));
		Assert.Equal("500", entries[0].costLabel.text);
		GameObject hat = Utils.GameObjectUtils.FindChildWithName(penguin.transform, "santa_hat");
		Assert.False(hat.activeSelf);
		Click(entries[0]);
		Assert.True(hat.activeSelf);
		Click(entries[0].buyButton.GetComponent<ClothingItemBuyButton>());
		Assert.Equal(500, player.coins);
		Assert.True(player.IsItemUsed(Find<ClothingItemDescription>(230101)));
		Assert.False(entries[0].buyButton.activeSelf);
		Click(entries[0]);
		Assert.False(hat.activeSelf);
		Assert.True(player.OwnsItem(230101));
	}

	[Fact]
	public void TheFirstHelperBoxIsFreeAndPicksTheHelperTheNextCostsGems()
	{
		Open();
		SupportCharacterButton button = Menu<SupportCharacterButton>("HelperButton");
		Show(button);
		Assert.Equal("Get a helper", button.label.text);
		Assert.True(button.freeLabel.activeSelf);
		MysteryBoxMenu box = Menu<MysteryBoxMenu>("MysteryBoxMenu");
		box.menuBase = box.GetComponent<MenuBase>();
		SupportCharacterPopup popup = Menu<SupportCharacterPopup>("SupportCharacterPopup");
		popup.mysteryBoxMenu = box;
		menus.supportCharacterUnlockedPopup = Menu<SupportCharacterPopup>("HelperUnlockedPopup");
		menus.supportCharacterLevelUpPopup = Menu<SupportCharacterPopup>("HelperLevelUpPopup");
		Show(popup);
		Assert.Equal("Free", popup.costLabel.text);
		popup.SendMessage("OnBuyClicked");
		SupportCharacter helper = player.FindItemWithType<SupportCharacter>();
		string name = Utils.LocalizationUtils.Get(helper.description.name);
		Assert.Equal(name, box.itemName.text);
		Assert.Same(helper.description, player.selectedSupportCharacter);
		Assert.Equal("10", popup.costLabel.text);
		box.menuBase.Deactivate();
		Engine.Step(2);
		Assert.Equal(name, menus.supportCharacterUnlockedPopup.nameLabel.text);
		popup.SendMessage("OnBuyClicked");
		Assert.Equal(20, player.cash);
		int levels = 0;
		foreach (SupportCharacter h in player.FindAllItemsWithType<SupportCharacter>())
		{
			levels += h.level;
		}
		Assert.Equal(2, levels);
		Reopen(button);
		Assert.Equal("Change", button.label.text);
		Assert.False(button.freeLabel.activeSelf);
		main.LoadLocalPlayer();
		Assert.Same(helper.description, main.localPlayer.selectedSupportCharacter);
	}

	[Fact]
	public void TheStampCardStampsOnceADayAndPaysThatDaysReward()
	{
		Open();
		SetClock(new DateTime(2025, 3, 10, 10, 0, 0));
		StampCardManager manager = StampCardManager.instance;
		StampCardPanel card = Menu<StampCardPanel>("StampCardMenu");
		CloseStampCardButton close = Add<CloseStampCardButton>(card, "Close");
		menus.stampCardMenu = card;
		Assert.True(manager.ShouldShowStampCard());
		manager.ShowStampCard();
		Assert.Equal("1", card.dayLabel.text);
		Assert.Equal("100 coins", card.rewardEntries[0].label.text);
		Assert.False(card.rewardEntries[1].gameObject.activeSelf);
		Assert.Equal(1100, player.coins);
		Click(close);
		Assert.False(card.gameObject.activeSelf);
		Assert.False(manager.ShouldShowStampCard());
		SetClock(new DateTime(2025, 3, 11, 10, 0, 0));
		Assert.True(manager.ShouldShowStampCard());
		manager.ShowStampCard();
		Assert.Equal("2", card.dayLabel.text);
		Assert.Equal(1300, player.coins);
		main.LoadLocalPlayer();
		Assert.Equal(2, main.localPlayer.dailyRewardProgress.daysClaimed);
	}

	[Fact]
	public void OfferWallsPayTapjoyPointsAsCoinsAndMocogaRewardsAsGems()
	{
		Open();
		TapjoyOfferwallButton wall = Menu<TapjoyOfferwallButton>("TapjoyOfferwallButton");
		Show(wall);
		TapjoyPlugin.tapPoints = 250;
		Click(wall);
		Engine.Step(1);
		Assert.Equal(1250, player.coins);
		Assert.Equal(0, TapjoyPlugin.tapPoints);
		Assert.Equal("Thank you!\n250 coins has been added.", menus.purchaseFinishedMenu.descriptionLabel.text);
		GameObject.Find("MainController").SendMessage("RequestsToGiveRewardToUnity", "{\"reward_amount\":\"15\",\"reward_trans_id\":\"t1\",\"reward_name\":\"15 gems\"}");
		Assert.Equal(45, player.cash);
		Assert.Equal("Thank you!\n15 gems has been added.", menus.purchaseFinishedMenu.descriptionLabel.text);
		main.LoadLocalPlayer();
		Assert.Equal(1250, main.localPlayer.coins);
	}

	[Fact]
	public void EachExtraLifeBoughtInARunCostsMoreGemsThanTheLast()
	{
		Open();
		// A run stopped at the popup: the disabled MainGame wakes but does not start (its Start builds the track).
		MainGame game = new GameObject("MainGame").AddComponent<MainGame>();
		game.enabled = false;
		game.selectedPenguin = player.FindItem(70001) as PenguinItem;
		ExtraLifePopupMenu popup = Menu<ExtraLifePopupMenu>("ExtraLifePopupMenu");
		popup.progressBar = Add<LoadingBar>(popup, "ProgressBar");
		ExtraLifePopupMenuBuyButton buy = Add<ExtraLifePopupMenuBuyButton>(popup, "BuyButton");
		menus.extraLifePopupMenu = popup;
		int[] costs = { 1, 2, 4 };
		int cash = 30;
		foreach (int cost in costs)
		{
			popup.Show();
			Engine.Step(1);
			Assert.Equal("Save the penguin!", popup.titleLabel.text);
			Assert.Equal(cost.ToString(), buy.costLabel.text);
			Click(buy);
			cash -= cost;
			Assert.Equal(cash, player.cash);
			Assert.False(popup.gameObject.activeSelf);
			Assert.False(player.OwnsItem(60014));
		}
		Assert.Equal(3, game.extraLifeUsed);
	}
}
