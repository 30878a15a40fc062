using System;
using System.IO;
using System.Reflection;
using Achievements;
using UnityEngine;

// A booted game with the screens of achievements, challenges and leaderboards built the way their prefabs wire them.
public abstract class SocialScene : GameTest
{
	protected static Achievement Ach(int id)
	{
		return MainController.instance.localPlayer.achievementManager.achievements.Find(delegate(Achievement a) { return a.description.id == id; });
	}

	protected static UILabel Label(GameObject parent, string name)
	{
		return RunScene.Label(parent, name);
	}

	// A progress bar 100 units wide.
	protected static LoadingBar Bar(GameObject parent)
	{
		LoadingBar bar = RunScene.Child(parent, "ProgressBar", typeof(LoadingBar)).GetComponent<LoadingBar>();
		bar.barSprite = RunScene.Child(bar.gameObject, "Bar", typeof(UISprite)).GetComponent<UISprite>();
		bar.barSprite.transform.localScale = new Vector3(100f, 10f, 1f);
		return bar;
	}

	// The challenge task row; the completed one carries a "Done" background.
	protected static GameObject TaskEntryPrefab(string path, bool completed)
	{
		GameObject go = RunScene.Prefab(path, typeof(ChallengeTaskMenuEntry));
		ChallengeTaskMenuEntry entry = go.GetComponent<ChallengeTaskMenuEntry>();
		entry.descriptionLabel = Label(go, "Description");
		entry.progressLabel = Label(go, "Progress");
		entry.progressBar = Bar(go);
		entry.iconContainer = RunScene.Child(go, "Icon").transform;
		entry.rewardIconContainer = RunScene.Child(go, "RewardIcon").transform;
		entry.rewardCountLabel = Label(go, "RewardCount");
		entry.completeTick = RunScene.Hidden(go, "Tick");
		entry.lettersContainer = RunScene.Child(go, "Letters");
		entry.lettersLabel = Label(entry.lettersContainer, "LettersLabel");
		if (completed)
		{
			RunScene.Child(go, "Done");
		}
		return RunScene.Register(path, go);
	}

	// The Main scene's menus with the challenge progress popup as its prefab holds it (task rows, a back button), the
	// character unlock popup, and the resource bar's coin and gem counters that reward icons fly to.
	protected static Menus BuildMenus()
	{
		Menus menus = RunScene.BuildMenus();
		ChallengeProgressMenu progress = menus.challengeProgressMenu;
		progress.taskEntryPrefab = TaskEntryPrefab("UI/ChallengeTaskEntry", false);
		progress.taskCompletedEntryPrefab = TaskEntryPrefab("UI/ChallengeTaskCompletedEntry", true);
		RunScene.Child(progress.gameObject, "BackButton", typeof(MenuBackButton));
		GameObject unlock = RunScene.Hidden(menus.gameObject, "CharacterUnlockMenu", typeof(MenuBase), typeof(FeedPostMenu));
		menus.characterUnlockMenu = unlock.GetComponent<FeedPostMenu>();
		menus.characterUnlockMenu.characterIconSprite = RunScene.Child(unlock, "Icon", typeof(UISprite)).GetComponent<UISprite>();
		menus.characterUnlockMenu.titleLabel = Label(unlock, "Title");
		foreach (string label in new string[] { "coin", "cash" })
		{
			RunScene.Child(menus.resourcePanel, label, typeof(FlyconTarget)).GetComponent<FlyconTarget>().label = label;
		}
		if (!RunScene.IsRegistered("PickupPrefabs/FlyconContainer"))
		{
			RunScene.RegisterBlank("PickupPrefabs/FlyconContainer", typeof(Flycon));
		}
		Engine.Step(1);
		return menus;
	}

	// A run of the given length started with the start button (after a run: back to the penguin selection, then the
	// booster menu) and ended by drowning; `during` adds what the run picked up. Returns once the challenge progress
	// popup or the game over screen shows.
	protected static MainGame FinishRun(float distance, Action<MainGame> during = null)
	{
		if (Menus.instance == null)
		{
			BuildMenus();
		}
		MenuBase boosterMenu = UIController.instance.GetMenu("BoosterSelectionMenu");
		if (!boosterMenu.gameObject.activeSelf)
		{
			BradevioMainController.instance.SetRootScene("Scenes/PlayerSelectionScene");
			Engine.Step(1);
			boosterMenu.Activate();
		}
		MainGame game = RunScene.StartRun();
		RunScene.SkipCinematic();
		game.levelContext.distanceTravelled = distance;
		if (during != null)
		{
			during(game);
		}
		RunScene.Player.SendMessage("OnDrowning");
		for (int i = 0; i < 400 && !game.gameOverPanel.activeSelf && !Menus.instance.challengeProgressMenu.gameObject.activeSelf; i++)
		{
			Engine.Step(1);
		}
		return game;
	}

	// The back button of the challenge progress popup, then the game over screen.
	protected static void CloseProgressMenu()
	{
		Click(Menus.instance.challengeProgressMenu.gameObject, "BackButton");
		Engine.Step(2);
	}

	protected static void Click(GameObject parent, string name)
	{
		parent.transform.Find(name).gameObject.SendMessage("OnClick");
		Engine.Step(1);
	}
}
