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
		Engine.Reset();
		Directory.CreateDirectory(dataPath);
		Application.persistentDataPath = dataPath;
		((IDictionary)typeof(DescriptionDatabase).GetField("descriptions", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		Prefs.Reset();
		GoogleIAB.purchasesSucceed = false;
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
