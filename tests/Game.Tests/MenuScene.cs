using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

// Menus and screens built the way their prefabs wire them, over a freshly booted game; the Facebook and Twitter
// sessions start signed out and empty, and the log the stand-in SDKs write is kept in `log`.
public abstract class MenuScene : GameTest, IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter console = System.Console.Out;

	protected MenuScene()
	{
		Forget();
		FacebookAccess.Logout();
		FacebookAccess.friends.Clear();
		FacebookAccess.requests.Clear();
		FacebookAccess.scores.Clear();
		typeof(TwitterAndroid).GetField("loggedIn", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		System.Console.SetOut(log);
	}

	// Static caches and SDK listeners of one boot that the next boot in the same process must not see.
	static void Forget()
	{
		((IDictionary)typeof(Utils.SingletonBehaviour).GetField("instances", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
		foreach (Type type in new Type[] { typeof(PenguinDatabase), typeof(LevelDatabase), typeof(GameObjectDatabase), typeof(FacebookAccess), typeof(GPGManager) })
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
			{
				if (f.FieldType.IsSubclassOf(typeof(Delegate)) || type.Name.EndsWith("Database"))
				{
					f.SetValue(null, null);
				}
			}
		}
	}

	protected void Reboot()
	{
		Engine.Reset();
		Forget();
		((IDictionary)typeof(DescriptionDatabase).GetField("descriptions", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		Prefs.Reset();
		Boot();
	}

	protected static FacebookUserNode Friend(string id, bool installed)
	{
		FacebookUserNode friend = new FacebookUserNode { id = id, first_name = id, installed = installed };
		FacebookAccess.friends.Add(friend);
		return friend;
	}

	protected static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	protected static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	protected static T Add<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	protected static GameObject UI(out Menus menus)
	{
		GameObject root = Root("UI");
		root.AddComponent<UIController>();
		menus = root.AddComponent<Menus>();
		menus.resourcePanel = Child(root, "ResourcePanel");
		return root;
	}

	// The game-over screen of a finished run, holding the run's screenshot; what it shows of the run is not wired.
	protected static GameOverMenu GameOver(GameObject ui)
	{
		GameObject run = Root("MainGame");
		run.AddComponent<MainGame>().enabled = false;
		run.SetActive(true);
		GameOverMenu gameOver = Add<GameOverMenu>(ui, "GameOver");
		gameOver.enabled = false;
		gameOver.hideGameObjects = new GameObject[0];
		gameOver.photoLayout = Child(gameOver.gameObject, "Photo");
		return gameOver;
	}

	protected static ShareMenu ShareMenu(GameObject ui, string name)
	{
		ShareMenu share = Menu<ShareMenu>(ui, name);
		share.captionInput = Add<UIInput>(share.gameObject, "Caption");
		share.screenshotRenderer = Add<Renderer>(share.gameObject, "Screenshot");
		return share;
	}

	protected static T Menu<T>(GameObject ui, string name) where T : Component
	{
		GameObject go = Child(ui, name);
		go.AddComponent<MenuBase>();
		return go.AddComponent<T>();
	}

	protected static UILabel Label(GameObject parent, string name)
	{
		return Add<UILabel>(parent, name);
	}

	protected static void Prefab(string path, GameObject go)
	{
		Engine.RegisterAsset(path, go);
		go.SetActive(true);
	}

	protected static void Click(Component button, int frames = 1)
	{
		button.gameObject.SendMessage("OnClick");
		Engine.Step(frames);
	}

	protected static void Escape()
	{
		Input.SetKeyDown(KeyCode.Escape);
		Engine.Step(1);
	}

	public new void Dispose()
	{
		System.Console.SetOut(console);
		foreach (string name in new string[] { "stateData", "cloudData" })
		{
			((IDictionary)typeof(PlayGameServices).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
		}
		base.Dispose();
	}
}
