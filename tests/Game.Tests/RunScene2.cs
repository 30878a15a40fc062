using System.Collections.Generic;
using UnityEngine;

// The rest of the MainGame prefab's HUD, the fly-icon container, the tutorial's track pieces and pickups placed on the track.
public static class RunScene2
{
	public static MainGame StartRun()
	{
		Register();
		return RunScene.StartRun();
	}

	public static MainGame StartFirstRun()
	{
		Register();
		return RunScene.StartFirstRun();
	}

	static void Register()
	{
		if (!RunScene.IsRegistered("PickupPrefabs/FlyconContainer"))
		{
			RunScene.RegisterBlank("PickupPrefabs/FlyconContainer", typeof(Flycon));
		}
		GameObject jump = RunScene.TrackPiece("Track/TutorialJump");
		Trigger(jump, "Start", 2f, typeof(TutorialStart)).GetComponent<TutorialStart>().tutorialText = "TutorialJump";
		Trigger(jump, "End", 18f, typeof(TutorialEnd));
		RunScene.Register("Track/TutorialJump", jump);
		GameObject powerup = RunScene.TrackPiece("Track/TutorialPowerup");
		Trigger(powerup, "Start", 2f, typeof(TutorialStart)).GetComponent<TutorialStart>().tutorialText = "TutorialPowerup";
		Trigger(powerup, "Giant", 8f, typeof(PowerupPickup)).GetComponent<PowerupPickup>().powerupDescriptionId = 60001;
		Trigger(powerup, "End", 18f, typeof(PowerupTutorialEnd)).GetComponent<PowerupTutorialEnd>().lastTutorial = true;
		RunScene.Register("Track/TutorialPowerup", powerup);
		RunScene.Register("Scenes/MainGame", Hud(RunScene.MainGamePrefab()));
	}

	static GameObject Trigger(GameObject piece, string name, float z, System.Type type)
	{
		GameObject trigger = RunScene.Child(piece, name, typeof(BoxCollider), type);
		trigger.GetComponent<BoxCollider>().isTrigger = true;
		trigger.transform.localPosition = new Vector3(0f, 1f, z);
		return trigger;
	}

	static GameObject Hud(GameObject root)
	{
		GameObject hud = root.transform.FindChild("UI").FindChild("HUD").gameObject;
		RunScene.Child(hud, "TokenIcon", typeof(CollectibleTokenIcon));
		FlightMeter flightMeter = RunScene.Child(hud, "FlightMeter", typeof(FlightMeter)).GetComponent<FlightMeter>();
		flightMeter.progressLabel = RunScene.Label(flightMeter.gameObject, "Label");
		flightMeter.progressBar = Bar(flightMeter.gameObject);
		LevelMeter levelMeter = RunScene.Child(hud, "LevelMeter", typeof(LevelMeter)).GetComponent<LevelMeter>();
		levelMeter.label = RunScene.Label(levelMeter.gameObject, "Label");
		levelMeter.loadingBar = Bar(levelMeter.gameObject);
		RunScene.Child(hud, "HighscoreBanner", typeof(Animation), typeof(HighscoreBanner));
		DistanceMilestoneBanner milestone = RunScene.Child(hud, "MilestoneBanner", typeof(Animation), typeof(DistanceMilestoneBanner)).GetComponent<DistanceMilestoneBanner>();
		milestone.presetDistances = new int[] { 100, 500 };
		milestone.distanceLabel = RunScene.Label(milestone.gameObject, "Label");
		LetterCollectNotification letters = RunScene.Child(hud, "LetterNotification", typeof(LetterCollectNotification)).GetComponent<LetterCollectNotification>();
		letters.lettersLabel = RunScene.Label(letters.gameObject, "Label");
		return root;
	}

	static LoadingBar Bar(GameObject parent)
	{
		LoadingBar bar = RunScene.Child(parent, "Bar", typeof(LoadingBar)).GetComponent<LoadingBar>();
		bar.barSprite = RunScene.Child(bar.gameObject, "Sprite", typeof(UISprite)).GetComponent<UISprite>();
		return bar;
	}

	public static T Find<T>() where T : Component
	{
		return MainGame.instance.GetComponentsInChildren<T>(true)[0];
	}

	// The pickups a track piece's pickup waypoints would get, here along the current section.
	public static List<Pickup> Pickups(MainGame game, int count)
	{
		List<Vector3> points = new List<Vector3>();
		List<Quaternion> rotations = new List<Quaternion>();
		for (int i = 0; i < count; i++)
		{
			points.Add(RunScene.Player.transform.position + new Vector3(0f, 0f, 5f + i * 0.1f));
			rotations.Add(Quaternion.identity);
		}
		int before = Pickup.allActivePickups.Count;
		game.fishPickupGenerator.GenerateFishPickups(points, rotations, game.currentTrackSection.trackObjects[0].transform, game.currentTrackSection);
		return Pickup.allActivePickups.GetRange(before, Pickup.allActivePickups.Count - before);
	}

	// A powerup pickup placed on the current section.
	public static GameObject PowerupPickup(MainGame game, int powerupId)
	{
		GameObject go = RunScene.Child(game.currentTrackSection.trackObjects[0].gameObject, "Powerup", typeof(BoxCollider), typeof(PowerupPickup));
		go.GetComponent<PowerupPickup>().powerupDescriptionId = powerupId;
		return go;
	}
}
