using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine afresh, with its own save folder, and boots the game the way the host does.
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "penguin-tests", Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Directory.CreateDirectory(dataPath);
		Forget();
		GoogleIAB.purchasesSucceed = false;
	}

	// Forgets all but the save folder, as the next start of the game would.
	protected void Forget()
	{
		Engine.Reset();
		Application.persistentDataPath = dataPath;
		((IDictionary)typeof(DescriptionDatabase).GetField("descriptions", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		Prefs.Reset();
		// What one boot leaves in static fields, which a second boot in the same process must not see.
		foreach (Type type in new Type[] { typeof(PenguinDatabase), typeof(LevelDatabase), typeof(GameObjectDatabase), typeof(GoogleIABManager), typeof(GPGManager) })
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
			{
				field.SetValue(null, null);
			}
		}
		foreach (Type type in new Type[] { typeof(GoogleIAB), typeof(PlayGameServices), typeof(Utils.SingletonBehaviour) })
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (field.GetValue(null) is IList)
				{
					((IList)field.GetValue(null)).Clear();
				}
				else if (field.GetValue(null) is IDictionary)
				{
					((IDictionary)field.GetValue(null)).Clear();
				}
			}
		}
		MainGame.preselectedPowerups.Clear();
	}

	protected MainController Boot()
	{
		Scenes.Register();
		Engine.LoadLevel("loading");
		for (int i = 0; i < 300 && Application.loadedLevelName != "Main"; i++)
		{
			Engine.Step(1);
		}
		Assert.Equal("Main", Application.loadedLevelName);
		Engine.Step(1);
		return MainController.instance;
	}

	protected static T Find<T>(int id) where T : Description
	{
		T description = DescriptionDatabase.FindDescription<T>(id);
		Assert.NotNull(description);
		return description;
	}

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(dataPath, true);
	}
}
