using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

// Menus and screens built the way their prefabs wire them, over a freshly booted game; the Facebook and Twitter
// sessions start signed out and empty.
public abstract class MenuScene : GameTest
{
	protected void Reboot()
	{
		Forget();
		Boot();
	}

	protected static FacebookUserNode Friend(string id, bool installed)
	{
		FacebookUserNode friend = new FacebookUserNode { id = id, first_name = id, installed = installed };
		FacebookAccess.friends.Add(friend);
		return friend;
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

	protected static void Escape()
	{
		Input.SetKeyDown(KeyCode.Escape);
		Engine.Step(1);
	}
}
