using UnityEngine;
using Xunit;

public class EconomyTests : EconomyScene
{
	PenguinItem Penguin(int id)
	{
		return (PenguinItem)player.FindItem(id);
	}

	[Fact]
	public void BrowsingShowsEachPenguinsOfferAndPlaySelectsTheOneInView()
	{
		PenguinSelectionMenu menu = SelectionScreen();
		BoosterMenu();
		Open();
		Assert.Equal(70004, PlayerSelectionScene.instance.selectedPenguinDescription.id);
		Click(menu.leftButton.transform);
		Assert.Equal(70002, PlayerSelectionScene.instance.selectedPenguinDescription.id);
		Assert.True(menu.buyPenguinButton.gameObject.activeSelf);
		Assert.False(menu.playButton.activeSelf);
		Assert.Equal("2000", menu.buyPenguinButton.costLabel.text);
		Click(menu.leftButton.transform);
		Assert.Equal("25", menu.buyPenguinButton.costLabel.text);
		Assert.False(menu.leftButton.activeSelf);
		Click(menu.rightButton.transform);
		Click(menu.rightButton.transform);
		Click(menu.rightButton.transform);
		Assert.Equal(70001, PlayerSelectionScene.instance.selectedPenguinDescription.id);
		Assert.True(menu.playButton.activeSelf);
		Assert.False(menu.buyPenguinButton.gameObject.activeSelf);
		Assert.False(menu.rightButton.activeSelf);
		Click(menu.playButton.transform);
		Assert.True(menus.boosterSelectionMenu.gameObject.activeSelf);
		Assert.False(menu.gameObject.activeSelf);
		Assert.Equal(70001, player.lastSelectedPenguin.id);
	}

	[Fact]
	public void BuyingAPenguinSpendsItsPriceAndUnlocksItWhileAShortPlayerIsSentToTheShop()
	{
		PenguinSelectionMenu menu = SelectionScreen();
		NotEnoughPopups();
		CoinShop();
		Open();
		Click(menu.leftButton.transform);
		Click(menu.buyPenguinButton);
		Assert.True(menus.notEnoughCoinsPopup.gameObject.activeSelf);
		Assert.False(player.OwnsItem(70002));
		Click(menus.notEnoughCoinsPopup.GetComponentInChildren<OpenResourceMenuButton>());
		Assert.False(menus.notEnoughCoinsPopup.gameObject.activeSelf);
		Assert.True(menus.coinShopMenu.gameObject.activeSelf);
		Click(menus.coinShopMenu.GetComponentInChildren<MenuBackButton>());
		player.coins = 2500;
		Click(menu.buyPenguinButton);
		Assert.Equal(500, player.coins);
		Assert.Equal(5, Penguin(70002).energy);
		Assert.Equal("Rockhopper unlocked!", menus.characterUnlockMenu.titleLabel.text);
		Assert.True(menu.playButton.activeSelf);
		Assert.False(menu.buyPenguinButton.gameObject.activeSelf);
	}

	[Fact]
	public void UpgradingAPenguinSpendsTheNextLevelsCostAndRaisesItsLevel()
	{
		PenguinSelectionMenu menu = SelectionScreen();
		Open();
		Click(menu.rightButton.transform);
		LevelUpgradeButton upgrade = menu.levelUpgradeButton;
		Assert.Equal("Upgrade to level 1", upgrade.levelLabel.text);
		Assert.Equal("500", upgrade.costLabel.text);
		Click(upgrade);
		Assert.Equal(500, player.coins);
		Assert.Equal(1, Penguin(70001).levelIndex);
		Assert.Equal("Upgrade to level 2", upgrade.levelLabel.text);
		Assert.Equal("1500", upgrade.costLabel.text);
		Assert.Equal(110f, Penguin(70001).GetUpgradedValue<ScoreStatUpgradeDescription>(100f));
	}

	[Fact]
	public void HeartsSpentOnRunsComeBackOneEveryTenMinutesAndPlayIsRefusedWithoutOne()
	{
		PenguinSelectionMenu menu = SelectionScreen();
		BoosterMenu();
		EnergyMenu();
		Open();
		Penguin(70004).AddEnergy(-5, DateTimeManager.instance.Now);
		Engine.Step(1);
		Assert.Equal("More in 10 min", menu.energyTimerLabel.text);
		Click(menu.playButton.transform);
		Assert.True(menus.buyEnergyMenu.gameObject.activeSelf);
		Assert.False(menus.boosterSelectionMenu.gameObject.activeSelf);
		Click(menus.buyEnergyMenu.GetComponentInChildren<MenuBackButton>());
		DateTimeManager.instance.timeOffset += 601f;
		Engine.Step(1);
		Assert.Equal(1, Penguin(70004).energy);
		Click(menu.playButton.transform);
		Assert.True(menus.boosterSelectionMenu.gameObject.activeSelf);
	}

	[Fact]
	public void ConfirmingAHeartRefillPaysItsPriceAndFillsEveryHeart()
	{
		PenguinSelectionMenu menu = SelectionScreen();
		EnergyMenu();
		ConfirmMenu();
		Open();
		Penguin(70004).AddEnergy(-5, DateTimeManager.instance.Now);
		Click(menu.playButton.transform);
		BuyEnergyButton buy = menus.buyEnergyMenu.GetComponentInChildren<BuyEnergyButton>();
		Assert.Equal("300", buy.costLabel.text);
		Click(buy);
		Assert.Equal("Refill all hearts for 300 coins?", menus.purchaseConfirmMenu.descriptionLabel.text);
		Click(menus.purchaseConfirmMenu.GetComponentInChildren<PurchaseConfirmButton>());
		Assert.Equal(700, player.coins);
		Assert.Equal(5, Penguin(70004).energy);
		Assert.False(menus.buyEnergyMenu.gameObject.activeSelf);
		Assert.False(menus.purchaseConfirmMenu.gameObject.activeSelf);
	}

	[Fact]
	public void FriendsHeartsConvertIntoTheSelectedPenguinsHearts()
	{
		PenguinSelectionMenu menu = SelectionScreen();
		EnergyMenu();
		Open();
		player.friendEnergy = 3;
		Penguin(70004).AddEnergy(-5, DateTimeManager.instance.Now);
		Click(menu.playButton.transform);
		Assert.Equal("3/6", menus.buyEnergyMenu.GetComponentInChildren<FriendEnergyLabel>().GetComponent<UILabel>().text);
		ConvertEnergyButton convert = menus.buyEnergyMenu.GetComponentInChildren<ConvertEnergyButton>();
		Assert.Equal("3", convert.costLabel.text);
		Click(convert);
		Assert.Equal(3, Penguin(70004).energy);
		Assert.Equal(0, player.friendEnergy);
		Assert.False(menus.buyEnergyMenu.gameObject.activeSelf);
	}

	[Fact]
	public void ABoosterBoughtBeforeARunIsSelectedAndCancellingItRefundsItsPrice()
	{
		PenguinSelectionMenu menu = SelectionScreen();
		BoosterSelectionMenu boosters = BoosterMenu();
		Open();
		Click(menu.playButton.transform);
		PowerupShopButton giant = null;
		foreach (PowerupShopButton button in boosters.grid.GetComponentsInChildren<PowerupShopButton>())
		{
			if (button.powerupDescription.id == 60001)
			{
				giant = button;
			}
		}
		Assert.Equal(3, boosters.grid.transform.childCount);
		Assert.Equal("250", giant.costLabel.text);
		Click(giant);
		Assert.Equal(750, player.coins);
		Assert.Equal(1, player.GetItemCount(60001));
		Assert.Contains(giant.powerupDescription, MainGame.preselectedPowerups);
		Click(giant.GetComponentInChildren<PowerupCancelButton>());
		Assert.Equal(1000, player.coins);
		Assert.False(player.OwnsItem(60001));
		Assert.Empty(MainGame.preselectedPowerups);
	}

	[Fact]
	public void EnoughExperienceShowsALevelUpPerLevelAndClosingEachPaysItsLootThenTheStampCard()
	{
		player.exp = 1500;
		SelectionScreen();
		menus.stampCardMenu = Menu<StampCardPanel>("StampCardMenu");
		Open();
		LevelUpMenu levelUp = menus.levelUpMenu;
		Assert.True(levelUp.gameObject.activeSelf);
		Assert.Equal("2", levelUp.levelLabel.text);
		Assert.Equal("200 coins", levelUp.rewardEntries[0].label.text);
		Click(levelUp.GetComponentInChildren<MenuBackButton>());
		Assert.Equal(2, player.level.level);
		Assert.Equal(1200, player.coins);
		Engine.Step(2);
		Assert.Equal("3", levelUp.levelLabel.text);
		Assert.Equal("2 gems", levelUp.rewardEntries[1].label.text);
		Click(levelUp.GetComponentInChildren<MenuBackButton>());
		Engine.Step(2);
		Assert.Equal(3, player.level.level);
		Assert.Equal(1600, player.coins);
		Assert.Equal(32, player.cash);
		Assert.False(levelUp.gameObject.activeSelf);
		Assert.True(menus.stampCardMenu.gameObject.activeSelf);
		Assert.Equal(1, player.dailyRewardProgress.daysClaimed);
	}

	[Fact]
	public void AConfirmedCoinPackTurnsGemsIntoCoins()
	{
		CurrencyShopTabPanel shop = CoinShop();
		ConfirmMenu();
		Add<OpenCoinShopButton>(menus.resourcePanel, "CoinsButton");
		Open();
		Click(menus.resourcePanel.GetComponentInChildren<OpenCoinShopButton>());
		CoinShopEntry pack = Entry<CoinShopEntry>(shop, 100002);
		Assert.Equal("5000", pack.nameLabel.text);
		Assert.Equal("20", pack.costLabel.text);
		Click(pack);
		Assert.Equal("Buy 5000 coins for 20 gems?", menus.purchaseConfirmMenu.descriptionLabel.text);
		Click(menus.purchaseConfirmMenu.GetComponentInChildren<PurchaseConfirmButton>());
		Assert.Equal(10, player.cash);
		Assert.Equal(6000, player.coins);
		Assert.True(menus.purchaseFinishedMenu.gameObject.activeSelf);
	}

	[Fact]
	public void TheStarterPackAndCoinDoublerPopupsAwardOnlyAPaidPurchaseAndThenClose()
	{
		player.exp = 8000;
		SelectionScreen();
		menus.purchaseFinishedMenu = Menu<PurchaseFinishedMenu>("PurchaseFinishedMenu");
		Open();
		StarterPackPopup starter = menus.lastChanceStarterPackPopup;
		Assert.True(starter.gameObject.activeSelf);
		IAPShopEntry entry = starter.GetComponent<IAPPromoPopup>().entry;
		Assert.Equal("$1.99", entry.priceLabel.text);
		Click(entry);
		Assert.True(menus.infoAlert.gameObject.activeSelf);
		Assert.Equal(30, player.cash);
		Assert.False(player.OwnsItem(110004));
		GoogleIAB.purchasesSucceed = true;
		Click(entry);
		Assert.Equal(130, player.cash);
		Assert.Equal(1, player.GetItemCount(60001));
		Assert.False(starter.gameObject.activeSelf);
		Engine.Step(1);
		CoinDoublerPopup doubler = menus.coinDoublerPopup;
		Assert.True(doubler.gameObject.activeSelf);
		Click(doubler.GetComponent<IAPPromoPopup>().entry);
		Assert.True(player.OwnsItem(60015));
		Assert.False(doubler.gameObject.activeSelf);
		Engine.Step(1);
		Assert.True(menus.levelUpMenu.gameObject.activeSelf);
	}

	[Fact]
	public void AGemPackIsConsumedSoItCanBeBoughtAgainAndEachPurchaseIsSaved()
	{
		CurrencyShopTabPanel shop = CoinShop();
		Add<GetCoinsButton>(menus.resourcePanel, "GemsButton");
		Open();
		Click(menus.resourcePanel.GetComponentInChildren<GetCoinsButton>());
		CashShopEntry gems = Entry<CashShopEntry>(shop, 110001);
		Assert.Equal("35", gems.nameLabel.text);
		Assert.Equal("$4.99", Entry<CashShopEntry>(shop, 110002).priceLabel.text);
		GoogleIAB.purchasesSucceed = true;
		Click(gems);
		Click(gems);
		Assert.Equal(100, player.cash);
		Assert.Equal(2, player.GetItemCount(110001));
		Assert.NotNull(Entry<CashShopEntry>(shop, 110001));
		LocalPlayer saved;
		Assert.True(Utils.BinarySaveUtils.ReadGameSave(main.gameDataStorage.ReadAllBytes("save"), out saved, false));
		Assert.Equal(100, saved.cash);
	}

	[Fact]
	public void APenguinsLevelHeartsAndRegenerationClockSurviveARestart()
	{
		PenguinSelectionMenu menu = SelectionScreen();
		Open();
		player.coins = 5000;
		Click(menu.leftButton.transform);
		Click(menu.buyPenguinButton);
		Click(menu.levelUpgradeButton);
		Penguin(70002).AddEnergy(-2, DateTimeManager.instance.Now);
		DateTimeManager.instance.timeOffset += 300f;
		Restart();
		DateTimeManager.instance.timeOffset += 300f;
		menu = SelectionScreen();
		Open();
		Click(menu.leftButton.transform);
		Assert.Equal(2000, player.coins);
		Assert.Equal(1, Penguin(70002).levelIndex);
		Assert.Equal(4, Penguin(70002).energy);
		Assert.Equal("3000", menu.levelUpgradeButton.costLabel.text);
	}
}
