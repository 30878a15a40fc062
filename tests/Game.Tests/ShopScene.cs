using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

// The shop screens a test opens, built the way their prefabs wire them: a UI root with UIController and the Menus
// registry; every label, sprite, grid, container or child object a prefab field names is a plain child (see Wire).
public abstract class ShopScene : GameTest
{
	protected MainController main;
	protected LocalPlayer player;
	protected GameObject ui;
	protected Menus menus;

	// Boots the game and builds the UI root with the menus every shop screen uses.
	protected void Open()
	{
		main = Boot();
		player = main.localPlayer;
		ui = new GameObject("UI Root");
		ui.AddComponent<UIController>();
		menus = ui.AddComponent<Menus>();
		menus.resourcePanel = Child(ui, "ResourcePanel");
		menus.purchaseFinishedMenu = Menu<PurchaseFinishedMenu>("PurchaseFinishedMenu");
		menus.infoAlert = Menu<InfoAlert>("InfoAlert");
	}

	// A closed menu under the UI root holding T.
	protected T Menu<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.parent = ui.transform;
		T c = go.AddComponent<T>();
		ui.GetComponent<UIController>().menus.Add(c as MenuBase ?? go.AddComponent<MenuBase>());
		return Wire(c);
	}

	// A prefab registered under path, holding T; Awake runs only in its instances.
	protected static GameObject Prefab<T>(string path) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		Engine.RegisterAsset(path, go);
		Wire(go.AddComponent<T>());
		return go;
	}

	protected static T Add<T>(Component parent, string name) where T : Component
	{
		return Wire(Child(parent.gameObject, name).AddComponent<T>());
	}

	// Fills each empty public field of an engine or NGUI type with a child, and each array field with two children (of
	// the game's own entry types too, wired in turn); prefab fields and other fields of the game's types are left to the test.
	protected static T Wire<T>(T c) where T : Component
	{
		for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				if (f.GetValue(c) != null || f.Name.EndsWith("Prefab") || type.IsAbstract || !(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) || (type.Assembly == typeof(MainController).Assembly && !f.FieldType.IsArray))
				{
					continue;
				}
				if (f.FieldType.IsArray)
				{
					Array items = Array.CreateInstance(type, 2);
					for (int i = 0; i < 2; i++)
					{
						items.SetValue(Make(c.gameObject, f.Name + i, type), i);
					}
					f.SetValue(c, items);
				}
				else
				{
					f.SetValue(c, Make(c.gameObject, f.Name, type));
				}
			}
		}
		return c;
	}

	static object Make(GameObject parent, string name, Type type)
	{
		GameObject go = Child(parent, name);
		if (type == typeof(GameObject))
		{
			return go;
		}
		if (type == typeof(Transform))
		{
			return go.transform;
		}
		Component c = go.AddComponent(type);
		return type.Assembly == typeof(MainController).Assembly ? Wire(c) : c;
	}

	// The coin shop's currency tab with the entry prefabs it lists gem packs, coin packs and other in-app items with.
	protected CurrencyShopTabPanel CurrencyTab()
	{
		CurrencyShopTabPanel tab = Menu<CurrencyShopTabPanel>("CurrencyTab");
		tab.coinShopEntryPrefab = Prefab<CoinShopEntry>("UI/CoinShopEntry");
		tab.cashShopEntryPrefab = Prefab<CashShopEntry>("UI/CashShopEntry");
		tab.cashPromoShopEntryPrefab = Prefab<CashShopEntry>("UI/CashPromoShopEntry");
		tab.IAPItemShopEntryPrefab = Prefab<IAPItemEntry>("UI/IAPItemEntry");
		tab.IAPStarterPackShopEntryPrefab = Prefab<IAPStarterPackEntry>("UI/IAPStarterPackEntry");
		tab.restoreItemShopEntryPrefab = Prefab<RestoreShopEntry>("UI/RestoreShopEntry");
		return tab;
	}

	// The penguin selection scene showing one penguin whose model has the named clothing parts; the scene component
	// stays disabled, so only what the carousel holds is built (its Start would also build the selection menu).
	protected SelectionPenguinController Carousel(int penguinId, params string[] parts)
	{
		PenguinDescription penguin = Find<PenguinDescription>(penguinId);
		GameObject model = new GameObject(penguin.selectionPenguinName);
		Engine.RegisterAsset(penguin.selectionPenguinName, model);
		model.AddComponent<Animation>();
		model.AddComponent<AudioSource>();
		foreach (string part in parts)
		{
			Child(model, part);
		}
		GameObject scene = new GameObject("MainMenuScene");
		scene.SetActive(false);
		PlayerSelectionScene selection = scene.AddComponent<PlayerSelectionScene>();
		selection.enabled = false;
		selection.targetCamera = Child(scene, "Camera").AddComponent<Camera>();
		scene.SetActive(true);
		SelectionPenguinController controller = Child(scene, "selection_penguin").AddComponent<SelectionPenguinController>();
		controller.SetPenguinDescription(penguin);
		selection.SelectPenguin(controller.gameObject, true);
		return controller;
	}

	// Closes the menu if open, opens it, and runs a frame.
	protected static void Reopen(Component menu)
	{
		menu.gameObject.SetActive(false);
		Show(menu);
		Engine.Step(1);
	}

	// Sets the game clock to the given time.
	protected static void SetClock(DateTime now)
	{
		DateTimeManager.instance.timeOffset = (float)(now - DateTime.Now).TotalSeconds;
	}

	protected static void Show(Component menu)
	{
		menu.GetComponent<MenuBase>().Activate();
	}

	// Runs frames until done() holds or about twenty seconds have passed (for requests that go over the network).
	protected static void WaitFor(Func<bool> done)
	{
		for (int i = 0; i < 1000 && !done(); i++)
		{
			Engine.Step(1);
			System.Threading.Thread.Sleep(20);
		}
	}
}
