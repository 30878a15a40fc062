using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

// The penguin selection screen and the shop menus, built the way their prefabs wire them; every field a prefab would
// fill with a plain child (labels, sprites, grids, containers, cameras) is filled by Wire.
public abstract class EconomyScene : GameTest
{
	protected MainController main;
	protected LocalPlayer player;
	protected GameObject ui;
	protected GameObject scene;
	protected Menus menus;

	protected EconomyScene()
	{
		Start();
	}

	// Quits (which saves), then starts the game again on the same save folder.
	protected void Restart()
	{
		Engine.Quit();
		Forget();
		scene = null;
		Start();
	}

	void Start()
	{
		main = Boot();
		player = main.localPlayer;
		ui = Root("UI Root");
		ui.AddComponent<UIController>();
		menus = ui.AddComponent<Menus>();
		menus.resourcePanel = Child(ui, "ResourcePanel");
		menus.infoAlert = Menu<InfoAlert>("InfoAlert");
	}

	protected T Menu<T>(string name) where T : Component
	{
		GameObject go = Child(ui, name);
		go.SetActive(false);
		go.AddComponent<MenuBase>();
		return go.AddComponent<T>();
	}

	protected static GameObject Prefab(string path, GameObject go)
	{
		WireTree(go);
		Engine.RegisterAsset(path, go);
		go.SetActive(true);
		return go;
	}

	static GameObject EntryPrefab<T>() where T : Component
	{
		GameObject go = Root(typeof(T).Name);
		go.AddComponent<T>();
		return Prefab("UI/" + typeof(T).Name, go);
	}

	static void WireTree(GameObject root)
	{
		foreach (MonoBehaviour c in root.GetComponentsInChildren<MonoBehaviour>(true))
		{
			if (c.GetType().Assembly == typeof(MainController).Assembly && !(c is MenuBase) && !(c is UIController))
			{
				Wire(c);
			}
		}
	}

	static void Wire(Component c)
	{
		for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				Type type = f.FieldType;
				if (f.GetValue(c) != null || f.IsDefined(typeof(HideInInspector), false))
				{
					continue;
				}
				if (type.IsArray)
				{
					f.SetValue(c, Array.CreateInstance(type.GetElementType(), 0));
				}
				else if (type == typeof(GameObject))
				{
					f.SetValue(c, Child(c.gameObject, f.Name));
				}
				else if (type == typeof(Transform))
				{
					f.SetValue(c, Child(c.gameObject, f.Name).transform);
				}
				else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type.Assembly != typeof(MainController).Assembly)
				{
					f.SetValue(c, Child(c.gameObject, f.Name).AddComponent(type));
				}
			}
		}
	}

	protected void Open()
	{
		WireTree(ui);
		ui.SetActive(true);
		if (scene != null)
		{
			WireTree(scene);
			scene.SetActive(true);
		}
		Engine.Step(2);
	}

	// The main menu scene: the penguin carousel, its camera, and the selection menu with the popups it shows on opening.
	protected PenguinSelectionMenu SelectionScreen()
	{
		GameObject holder = Root("selection_penguin");
		holder.AddComponent<SelectionPenguinController>();
		Prefab("CharacterSelection/selection_penguin", holder);
		foreach (PenguinDescription penguin in PenguinDatabase.GetAllPenguinDescriptions())
		{
			GameObject model = Root(penguin.name);
			model.AddComponent<Animation>();
			model.AddComponent<AudioSource>();
			Prefab(penguin.selectionPenguinName, model);
		}
		PenguinSelectionMenu selection = Menu<PenguinSelectionMenu>("PenguinSelectionMenu");
		GameObject panel = selection.gameObject;
		selection.energyIcons = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			selection.energyIcons[i] = Child(panel, "Heart" + i);
			selection.energyIcons[i].AddComponent<Animation>();
		}
		selection.levelUpgradeButton = Add<LevelUpgradeButton>(panel, "UpgradeButton");
		selection.buyPenguinButton = Add<BuyPenguinButton>(panel, "BuyButton");
		selection.buyPenguinCoinShopButton = Add<BuyPenguinCoinShopButton>(panel, "GemShopButton");
		selection.playButton = Add<ReadyButton>(panel, "PlayButton").gameObject;
		selection.leftButton = Add<SelectLeftButton>(panel, "LeftButton").gameObject;
		selection.rightButton = Add<SelectRightButton>(panel, "RightButton").gameObject;
		menus.penguinSelectionMenu = selection;
		menus.lastChanceStarterPackPopup = Popup<StarterPackPopup, IAPStarterPackEntry>("StarterPackPopup");
		menus.coinDoublerPopup = Popup<CoinDoublerPopup, IAPItemEntry>("CoinDoublerPopup");
		menus.levelUpMenu = Menu<LevelUpMenu>("LevelUpMenu");
		menus.levelUpMenu.rewardEntries = new LevelUpRewardEntry[] { Add<LevelUpRewardEntry>(menus.levelUpMenu.gameObject, "Reward0"), Add<LevelUpRewardEntry>(menus.levelUpMenu.gameObject, "Reward1") };
		Add<MenuBackButton>(menus.levelUpMenu.gameObject, "Close");
		menus.reviewAppPopup = Menu<ReviewAppPopup>("ReviewAppPopup");
		menus.characterUnlockMenu = Menu<FeedPostMenu>("CharacterUnlockMenu");
		scene = Root("MainMenuScene");
		scene.AddComponent<PlayerSelectionScene>();
		Add<PenguinSelectionCamera>(scene, "SelectionCamera").gameObject.AddComponent<Camera>();
		return selection;
	}

	T Popup<T, TEntry>(string name) where T : Component where TEntry : IAPShopEntry
	{
		T popup = Menu<T>(name);
		popup.gameObject.AddComponent<IAPPromoPopup>().entry = Add<TEntry>(popup.gameObject, "Entry");
		Add<MenuBackButton>(popup.gameObject, "Close");
		return popup;
	}

	protected BoosterSelectionMenu BoosterMenu()
	{
		BoosterSelectionMenu boosters = Menu<BoosterSelectionMenu>("BoosterSelectionMenu");
		boosters.gameObject.AddComponent<UIPanel>();
		GameObject button = Root("PowerupShopButton");
		PowerupShopButton shopButton = button.AddComponent<PowerupShopButton>();
		Add<PowerupCancelButton>(button, "Cancel").powerupShopButton = shopButton;
		boosters.powerupShopButton = Prefab("UI/PowerupShopButton", button);
		menus.boosterSelectionMenu = boosters;
		return boosters;
	}

	protected BuyEnergyMenu EnergyMenu()
	{
		BuyEnergyMenu energy = Menu<BuyEnergyMenu>("BuyEnergyMenu");
		Add<BuyEnergyButton>(energy.gameObject, "BuyButton");
		Add<ConvertEnergyButton>(energy.gameObject, "ConvertButton");
		Add<UILabel>(energy.gameObject, "FriendEnergy").gameObject.AddComponent<FriendEnergyLabel>();
		Add<MenuBackButton>(energy.gameObject, "Close");
		menus.buyEnergyMenu = energy;
		return energy;
	}

	protected PurchaseConfirmMenu ConfirmMenu()
	{
		PurchaseConfirmMenu confirm = Menu<PurchaseConfirmMenu>("PurchaseConfirmMenu");
		Add<PurchaseConfirmButton>(confirm.gameObject, "Yes");
		Add<MenuBackButton>(confirm.gameObject, "No");
		menus.purchaseConfirmMenu = confirm;
		return confirm;
	}

	protected void NotEnoughPopups()
	{
		menus.notEnoughCoinsPopup = Menu<NotEnoughResourcePopup>("NotEnoughCoinsPopup");
		menus.notEnoughCashPopup = Menu<NotEnoughResourcePopup>("NotEnoughGemsPopup");
		Add<OpenResourceMenuButton>(menus.notEnoughCoinsPopup.gameObject, "GetMore");
		Add<OpenResourceMenuButton>(menus.notEnoughCashPopup.gameObject, "GetMore");
	}

	// The coin shop with its currency tab, the shop entries it lists and the "thank you" menu after a purchase.
	protected CurrencyShopTabPanel CoinShop()
	{
		CoinShopMenu shop = Menu<CoinShopMenu>("CoinShopMenu");
		TabbedPanelMenuTab tab = Add<TabbedPanelMenuTab>(shop.gameObject, "CurrencyTab");
		tab.categoryName = "Currency";
		tab.panel = Child(shop.gameObject, "CurrencyPanel");
		shop.gameObject.AddComponent<TabbedPanelMenu>().tabs = new TabbedPanelMenuTab[] { tab };
		tab.panel.AddComponent<GridScroller>();
		CurrencyShopTabPanel currency = tab.panel.AddComponent<CurrencyShopTabPanel>();
		currency.coinShopEntryPrefab = EntryPrefab<CoinShopEntry>();
		currency.cashShopEntryPrefab = EntryPrefab<CashShopEntry>();
		currency.cashPromoShopEntryPrefab = currency.cashShopEntryPrefab;
		currency.IAPItemShopEntryPrefab = EntryPrefab<IAPItemEntry>();
		currency.IAPStarterPackShopEntryPrefab = EntryPrefab<IAPStarterPackEntry>();
		Add<MenuBackButton>(shop.gameObject, "Close");
		shop.currencyShopTabPanel = currency;
		menus.coinShopMenu = shop;
		menus.purchaseFinishedMenu = Menu<PurchaseFinishedMenu>("PurchaseFinishedMenu");
		return currency;
	}

	protected static T Entry<T>(CurrencyShopTabPanel panel, int id) where T : Component
	{
		foreach (T entry in panel.grid.GetComponentsInChildren<T>())
		{
			CoinShopEntry coins = entry as CoinShopEntry;
			Description d = coins != null ? coins.coinPackDescription : (Description)typeof(IAPShopEntry).GetField("iapDescription", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(entry);
			if (d.id == id)
			{
				return entry;
			}
		}
		return null;
	}
}
