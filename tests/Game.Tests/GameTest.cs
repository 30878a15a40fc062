using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine afresh, with its own save folder, keeps the log in `log`, and boots the game the way the host does.
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "penguin-tests", Guid.NewGuid().ToString("N"));
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter console = System.Console.Out;

	protected GameTest()
	{
		System.Console.SetOut(log);
		Directory.CreateDirectory(dataPath);
		Forget();
		GoogleIAB.purchasesSucceed = false;
		typeof(PlayGameServices).GetField("signedOut", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}

	// Forgets all but the save folder, as the next start of the game would: what one boot leaves in static fields (the
	// description database and its caches, singletons, the SDK events its managers listen to, the SDKs' memory and
	// sessions) must not reach the next boot in the same process.
	protected void Forget()
	{
		Engine.Reset();
		Application.persistentDataPath = dataPath;
		Prefs.Reset();
		((IDictionary)typeof(DescriptionDatabase).GetField("descriptions", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		((IDictionary)typeof(Utils.SingletonBehaviour).GetField("instances", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		foreach (Type type in new Type[] { typeof(PenguinDatabase), typeof(LevelDatabase), typeof(GameObjectDatabase), typeof(ItemDiscountDatabase), typeof(ClothingItemDatabase), typeof(TrackGenerator), typeof(GoogleIABManager), typeof(GPGManager), typeof(FacebookAccess), typeof(GoogleIAB), typeof(PlayGameServices) })
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				object value = field.GetValue(null);
				if (field.IsLiteral || field.IsInitOnly)
				{
					continue;
				}
				if (type.Name.EndsWith("Database") || type == typeof(TrackGenerator) || value is Delegate)
				{
					field.SetValue(null, null);
				}
				else if (value is IList)
				{
					((IList)value).Clear();
				}
				else if (value is IDictionary)
				{
					((IDictionary)value).Clear();
				}
			}
		}
		typeof(PlayGameServices).GetField("player", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(TwitterAndroid).GetField("loggedIn", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		FacebookAccess.Logout();
		MainGame.preselectedPowerups.Clear();
		Utils.AudioUtils.channelSettings.Clear();
		ReviewAppPopup.toShow = false;
		typeof(InterstitialAdManager).GetMethod("Reset", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		InterstitialAdManager.SetLastDisplayTime(DateTime.MinValue);
	}

	protected MainController Boot()
	{
		Scenes.Register();
		Engine.LoadLevel("loading");
		return WaitForMain();
	}

	// The game's own reload: back to the level "loading", then on to "Main".
	protected MainController Reload()
	{
		MainController.instance.ReloadGame();
		Engine.Step(1);
		Assert.Equal("loading", Application.loadedLevelName);
		return WaitForMain();
	}

	MainController WaitForMain()
	{
		for (int i = 0; i < 300 && Application.loadedLevelName != "Main"; i++)
		{
			Engine.Step(1);
		}
		Assert.Equal("Main", Application.loadedLevelName);
		Engine.Step(1);
		return MainController.instance;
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

	protected static void Click(Component button, int frames = 1)
	{
		button.SendMessage("OnClick");
		Engine.Step(frames);
	}

	protected static T Find<T>(int id) where T : Description
	{
		T description = DescriptionDatabase.FindDescription<T>(id);
		Assert.NotNull(description);
		return description;
	}

	public virtual void Dispose()
	{
		System.Console.SetOut(console);
		Engine.Reset();
		Directory.Delete(dataPath, true);
	}
}
