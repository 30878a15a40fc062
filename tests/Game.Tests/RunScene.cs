using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// What the "Scenes/MainGame" prefab holds, the menus a run uses and the prefabs a run loads by name.
public static class RunScene
{
	public const float SectionLength = 20f;
	public const int TrackLayer = 11;

	// An inactive-until-registered prefab: Awake runs only in its instances.
	public static GameObject Prefab(string path, params Type[] components)
	{
		GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		go.SetActive(false);
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	public static GameObject Register(string path, GameObject prefab)
	{
		Engine.RegisterAsset(path, prefab);
		prefab.SetActive(true);
		return prefab;
	}

	public static GameObject RegisterBlank(string path, params Type[] components)
	{
		return Register(path, Prefab(path, components));
	}

	public static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	public static GameObject Hidden(GameObject parent, string name, params Type[] components)
	{
		GameObject go = Child(parent, name, components);
		go.SetActive(false);
		return go;
	}

	public static UILabel Label(GameObject parent, string name, params Type[] components)
	{
		GameObject go = Child(parent, name, typeof(UILabel));
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go.GetComponent<UILabel>();
	}

	// The UI root of the Main scene: UI camera, UIController and the Menus registry with the menus a run opens.
	public static Menus BuildMenus()
	{
		GameObject root = new GameObject("UI Root");
		root.SetActive(false);
		root.layer = LayerMask.NameToLayer("UILayer");
		Camera uiCamera = Child(root, "UICamera", typeof(Camera)).GetComponent<Camera>();
		uiCamera.cullingMask = 1 << root.layer;
		root.AddComponent<UIController>();
		Menus menus = root.AddComponent<Menus>();
		menus.ingameUIPanel = Child(root, "IngameUI", typeof(UIPanel)).GetComponent<UIPanel>();
		menus.resourcePanel = Child(root, "ResourcePanel");
		menus.loadingScreen = Hidden(root, "LoadingScreen");
		GameObject options = Child(root, "OptionsMenu", typeof(MenuBase), typeof(OptionsMenu));
		menus.optionsMenu = options.GetComponent<MenuBase>();
		options.GetComponent<OptionsMenu>().inGameButtons = new GameObject[] { Child(options, "ResumeGameButton", typeof(ResumeGameButton)), Child(options, "BackToPlayerSelectionButton", typeof(BackToPlayerSelectionButton)) };
		options.GetComponent<OptionsMenu>().menuButtons = new GameObject[0];
		GameObject boosterMenu = Child(root, "BoosterSelectionMenu", typeof(MenuBase));
		boosterMenu.GetComponent<MenuBase>().showAtStart = true;
		Child(boosterMenu, "StartButton", typeof(StartButton));
		menus.extraLifePopupMenu = ExtraLifePopup(root, "ExtraLifePopupMenu");
		menus.extraLifePopupFriendMenu = ExtraLifePopup(root, "ExtraLifePopupFriendMenu");
		GameObject challengeMenu = Child(root, "ChallengeProgressMenu", typeof(MenuBase), typeof(ChallengeProgressMenu));
		ChallengeProgressMenu challengeProgressMenu = challengeMenu.GetComponent<ChallengeProgressMenu>();
		challengeProgressMenu.taskGrid = Child(challengeMenu, "Grid", typeof(UIGrid)).GetComponent<UIGrid>();
		challengeProgressMenu.taskEntryPrefab = TaskEntry("UI/ChallengeTaskEntry");
		challengeProgressMenu.taskCompletedEntryPrefab = challengeProgressMenu.taskEntryPrefab;
		Child(challengeMenu, "BackButton", typeof(MenuBackButton));
		menus.challengeProgressMenu = challengeProgressMenu;
		root.SetActive(true);
		return menus;
	}

	static GameObject TaskEntry(string path)
	{
		GameObject go = Prefab(path, typeof(ChallengeTaskMenuEntry));
		ChallengeTaskMenuEntry entry = go.GetComponent<ChallengeTaskMenuEntry>();
		entry.descriptionLabel = Label(go, "Description");
		entry.progressLabel = Label(go, "Progress");
		entry.progressBar = Child(go, "ProgressBar", typeof(LoadingBar)).GetComponent<LoadingBar>();
		entry.progressBar.barSprite = Child(entry.progressBar.gameObject, "Bar", typeof(UISprite)).GetComponent<UISprite>();
		entry.iconContainer = Child(go, "Icon").transform;
		entry.rewardIconContainer = Child(go, "RewardIcon").transform;
		entry.rewardCountLabel = Label(go, "RewardCount");
		entry.lettersContainer = Child(go, "Letters");
		entry.lettersLabel = Label(entry.lettersContainer, "LettersLabel");
		return Register(path, go);
	}

	static ExtraLifePopupMenu ExtraLifePopup(GameObject root, string name)
	{
		GameObject go = Child(root, name, typeof(MenuBase), typeof(ExtraLifePopupMenu));
		ExtraLifePopupMenu popup = go.GetComponent<ExtraLifePopupMenu>();
		popup.progressBar = Child(go, "ProgressBar", typeof(LoadingBar)).GetComponent<LoadingBar>();
		popup.progressBar.barSprite = Child(popup.progressBar.gameObject, "Bar", typeof(UISprite)).GetComponent<UISprite>();
		popup.titleLabel = Label(go, "Title");
		popup.descriptionLabel1 = Label(go, "Description1");
		popup.descriptionLabel2 = Label(go, "Description2");
		GameObject buy = Child(go, "BuyButton", typeof(ExtraLifePopupMenuBuyButton));
		buy.GetComponent<ExtraLifePopupMenuBuyButton>().costIconContainer = Child(buy, "CostIcon").transform;
		buy.GetComponent<ExtraLifePopupMenuBuyButton>().costLabel = Label(buy, "Cost");
		Child(go, "CancelButton", typeof(ExtraLifePopupMenuCancelButton));
		return popup;
	}

	// A straight, flat track piece: two linked waypoints, a ground box, pickup waypoints, a "content" child
	// with an "ObstacleGroup" and an AudioSource (tree trunks).
	public static GameObject TrackPiece(string path)
	{
		GameObject piece = Prefab(path, typeof(AudioSource));
		TrackWaypoint start = Child(piece, "Start", typeof(TrackWaypoint)).GetComponent<TrackWaypoint>();
		TrackWaypoint end = Child(piece, "End", typeof(TrackWaypoint)).GetComponent<TrackWaypoint>();
		end.transform.localPosition = new Vector3(0f, 0f, SectionLength);
		start.nextWaypoint = end;
		Ground(piece, 0f, SectionLength);
		for (int i = 1; i <= 3; i++)
		{
			Child(piece, "Pickup" + i, typeof(PickupWaypoint)).transform.localPosition = new Vector3(0f, 1f, i * SectionLength / 4f);
		}
		Child(Child(piece, "content"), "ObstacleGroup");
		return piece;
	}

	// True when a test has already registered a prefab with content under this path.
	public static bool IsRegistered(string path)
	{
		GameObject go = Resources.Load(path) as GameObject;
		return go != null && (go.transform.childCount > 0 || go.GetComponents<Component>().Length > 1);
	}

	static void RegisterIfNew(string path, params Type[] components)
	{
		if (path != null && !IsRegistered(path))
		{
			RegisterBlank(path, components);
		}
	}

	public static GameObject Ground(GameObject piece, float from, float to)
	{
		GameObject ground = Child(piece, "Ground", typeof(BoxCollider));
		ground.layer = TrackLayer;
		ground.transform.localPosition = new Vector3(0f, -0.5f, (from + to) / 2f);
		ground.transform.localScale = new Vector3(8f, 1f, to - from);
		return ground;
	}

	// A piece with a rock in the middle of the track that kills on impact.
	public static GameObject RocksPiece(string path)
	{
		GameObject piece = TrackPiece(path);
		GameObject rock = Child(piece, "Rock", typeof(BoxCollider), typeof(DeathOnImpact));
		rock.transform.localPosition = new Vector3(0f, 0.5f, SectionLength / 2f);
		return piece;
	}

	// A piece whose ground has an 8 m hole into the water in the middle.
	public static GameObject IceHolePiece(string path)
	{
		GameObject piece = TrackPiece(path);
		UnityEngine.Object.DestroyImmediate(piece.transform.FindChild("Ground").gameObject);
		Ground(piece, 0f, 6f);
		Ground(piece, 14f, SectionLength);
		return piece;
	}

	// A piece with three icicles hanging over its end; each falls by its "fall" animation and kills on impact.
	public static GameObject IciclesPiece(string path)
	{
		GameObject piece = TrackPiece(path);
		for (int i = 0; i < 3; i++)
		{
			Child(piece, "icicle", typeof(Renderer), typeof(Animation), typeof(BoxCollider), typeof(DeathOnImpact)).transform.localPosition = new Vector3(i - 1f, 4f, 18f);
		}
		return piece;
	}

	// Every piece the track descriptions name, the penguins and helpers, and the animations a run shows;
	// prefabs a test registered before are kept.
	public static void RegisterRunPrefabs()
	{
		if (!IsRegistered("Track/Rocks"))
		{
			Register("Track/Rocks", RocksPiece("Track/Rocks"));
		}
		if (!IsRegistered("Track/IceHole"))
		{
			Register("Track/IceHole", IceHolePiece("Track/IceHole"));
		}
		if (!IsRegistered("Track/Icicles"))
		{
			Register("Track/Icicles", IciclesPiece("Track/Icicles"));
		}
		foreach (TrackSections.TrackSectionDescription section in DescriptionDatabase.FindDescriptions<TrackSections.TrackSectionDescription>())
		{
			string[] names = section.GetGameObjectPrefabNames();
			foreach (string name in names ?? new string[0])
			{
				if (name != null && !IsRegistered(name))
				{
					Register(name, TrackPiece(name));
				}
			}
		}
		foreach (PenguinDescription penguin in DescriptionDatabase.FindDescriptions<PenguinDescription>())
		{
			RegisterIfNew(penguin.ingamePenguinName, typeof(Animation));
			RegisterIfNew(penguin.selectionPenguinName, typeof(Animation));
		}
		foreach (SupportCharacterDescription helper in DescriptionDatabase.FindDescriptions<SupportCharacterDescription>())
		{
			RegisterIfNew(helper.ingamePrefab, typeof(SupportCharacterController));
			RegisterIfNew(helper.selectionPrefab, typeof(Animation));
		}
		if (!IsRegistered("Powerup/PowerupAnimation"))
		{
			GameObject powerupAnimation = Prefab("Powerup/PowerupAnimation", typeof(Animation), typeof(DestroyOnAnimationFinish), typeof(PowerupAnimation));
			powerupAnimation.GetComponent<PowerupAnimation>().nameLabel = Label(powerupAnimation, "Name");
			powerupAnimation.GetComponent<PowerupAnimation>().iconContainer = Child(powerupAnimation, "Icon").transform;
			Register("Powerup/PowerupAnimation", powerupAnimation);
		}
		RegisterIfNew("Powerup/ExtraLifeAnimation", typeof(Animation), typeof(DestroyOnAnimationFinish));
		RegisterIfNew("Powerup/LifeLineAnimation", typeof(Animation), typeof(DestroyOnAnimationFinish));
		RegisterIfNew("Powerup/FlightModeStartAnimation", typeof(Animation));
		if (!IsRegistered("Scenes/MainGame"))
		{
			Register("Scenes/MainGame", MainGamePrefab());
		}
	}

	// The "Scenes/MainGame" prefab: MainGame, the player, the cameras and the HUD.
	public static GameObject MainGamePrefab()
	{
		GameObject root = Prefab("Scenes/MainGame");
		MainGame mainGame = root.AddComponent<MainGame>();
		mainGame.playerLayer = 9;
		mainGame.ragdollLayer = 10;
		mainGame.noCollisionLayer = 12;
		mainGame.trackSurfaceLayerMask.value = 1 << TrackLayer;

		GameObject player = Child(root, "Player", typeof(CharacterController), typeof(Rigidbody), typeof(AudioSource), typeof(MonsterController),
			typeof(GiantPowerup), typeof(FishMagnetPowerup), typeof(RocketPowerup), typeof(DoubleJumpPowerup), typeof(LessIciclePowerup),
			typeof(FishFrenzyPowerup), typeof(RemoveInkPowerup), typeof(ExtraLifePowerup));
		player.tag = "Player";
		player.layer = 9;
		MonsterController controller = player.GetComponent<MonsterController>();
		controller.penguinContainer = Child(player, "PenguinContainer").transform;
		controller.penguinAnimationContainer = controller.penguinContainer;
		controller.deathCollider = Child(player, "DeathCollider", typeof(BoxCollider)).GetComponent<BoxCollider>();
		controller.concussionEffect = Hidden(player, "Concussion");
		controller.iceBlock = Hidden(player, "IceBlock");
		controller.slidingParticle = Hidden(player, "SlidingParticle");
		controller.slidingSpeedEffect = Hidden(player, "SlidingSpeedEffect");
		controller.plane = Hidden(player, "Plane", typeof(Animation));
		controller.planeAnimation = controller.plane.GetComponent<Animation>();
		controller.rocket = Hidden(player, "Rocket");
		controller.landEffectPrefab = RegisterBlank("Effects/LandEffect");
		controller.doubleJumpEffectPrefab = RegisterBlank("Effects/DoubleJumpEffect");
		controller.collisionSmokePrefab = RegisterBlank("Effects/CollisionSmoke");
		controller.blobShadow = Child(root, "BlobShadow", typeof(BlobShadow)).GetComponent<BlobShadow>();
		mainGame.playerController = controller;
		mainGame.supportCharacterBlobShadow = Child(root, "HelperBlobShadow", typeof(BlobShadow)).GetComponent<BlobShadow>();

		GameObject camera = Child(root, "Main Camera", typeof(Camera), typeof(StartCinematicCam), typeof(MonsterChaseCamera), typeof(DeathCam), typeof(DrowningCam), typeof(RocketCamera));
		camera.tag = "MainCamera";
		camera.transform.localPosition = new Vector3(0f, 5f, -6f);
		camera.GetComponent<StartCinematicCam>().target = controller;
		camera.GetComponent<MonsterChaseCamera>().target = controller;
		camera.GetComponent<DeathCam>().target = controller;
		camera.GetComponent<DrowningCam>().target = controller;
		camera.GetComponent<RocketCamera>().target = controller;

		mainGame.skyBoxContainer = Child(root, "SkyBox").transform;
		mainGame.defaultSkyBox = Child(mainGame.skyBoxContainer.gameObject, "DefaultSkyBox");
		mainGame.flightSkyBox = Hidden(mainGame.skyBoxContainer.gameObject, "FlightSkyBox");

		GameObject ui = Child(root, "UI", typeof(UIPanel));
		GameObject hud = Child(ui, "HUD");
		mainGame.hudPanel = hud;
		Label(hud, "ScoreLabel", typeof(InGameScoreLabel));
		Label(hud, "CoinsLabel", typeof(InGameCoinsLabel));
		Child(hud, "StarIcon", typeof(StarIcon));
		Child(hud, "CoinIcon", typeof(CoinIcon));
		mainGame.pauseButton = Child(hud, "PauseButton", typeof(PauseButton));

		GameObject resume = Hidden(ui, "ResumeCountDown", typeof(ResumeCountDown));
		Label(resume, "Label");
		mainGame.resumeCountDownPanel = resume;

		GameObject iceBlockPanel = Hidden(ui, "IceBlockTapPanel", typeof(IceBlockTapPanel));
		mainGame.iceBlockTapPanel = iceBlockPanel.GetComponent<IceBlockTapPanel>();
		mainGame.iceBlockTapPanel.countLabel = Label(iceBlockPanel, "Count");

		GameObject tutorial = Hidden(ui, "TutorialPanel", typeof(TutorialPanel));
		TutorialPanel tutorialPanel = tutorial.GetComponent<TutorialPanel>();
		tutorialPanel.tutorialTextLabel = Label(tutorial, "Text");
		tutorialPanel.tutorialIconSprite = Child(tutorial, "Icon", typeof(UISprite)).GetComponent<UISprite>();
		tutorialPanel.toHide = new GameObject[0];
		tutorialPanel.icons = new GameObject[0];
		mainGame.tutorialPanel = tutorialPanel;

		GameObject bigText = Hidden(ui, "BigTextPanel", typeof(BigTextPanel));
		mainGame.bigTextPanel = bigText.GetComponent<BigTextPanel>();
		mainGame.bigTextPanel.label = Label(bigText, "Label");

		GameObject marker = Hidden(ui, "FriendScoreMarker", typeof(FriendScoreMarker));
		mainGame.friendScoreMarker = marker.GetComponent<FriendScoreMarker>();
		mainGame.friendScoreMarker.nameLabel = Label(marker, "Name");
		mainGame.friendScoreMarker.scoreLabel = Label(marker, "Score");

		mainGame.dynamicUI = Child(ui, "DynamicUI").transform;

		GameObject countDown = Hidden(ui, "PowerupCountDownPanel", typeof(PowerupCountDownPanel));
		mainGame.powerupCountDownPanel = countDown.GetComponent<PowerupCountDownPanel>();
		mainGame.powerupCountDownPanel.label = Label(countDown, "Time");
		mainGame.powerupCountDownPanel.iconContainer = Child(countDown, "Icon").transform;

		GameObject gameOver = Hidden(ui, "GameOverPanel", typeof(GameOverMenu));
		GameOverMenu gameOverMenu = gameOver.GetComponent<GameOverMenu>();
		gameOverMenu.totalScoreLabel = Label(gameOver, "TotalScore");
		gameOverMenu.distanceScoreLabel = Label(gameOver, "DistanceScore");
		gameOverMenu.starScoreLabel = Label(gameOver, "StarScore");
		gameOverMenu.bonusScoreLabel = Label(gameOver, "BonusScore");
		gameOverMenu.goldLabel = Label(gameOver, "Gold");
		gameOverMenu.penguinContainer = Child(gameOver, "Penguin").transform;
		gameOverMenu.helperContainer = Child(gameOver, "Helper").transform;
		gameOverMenu.highScoreContainer = Child(gameOver, "HighScore");
		Label(gameOverMenu.highScoreContainer, "HighScoreLabel", typeof(GameOverScoreLabel));
		gameOverMenu.normalScoreContainer = Child(gameOver, "NormalScore");
		gameOverMenu.photoLayout = Hidden(gameOver, "PhotoLayout");
		gameOverMenu.hideGameObjects = new GameObject[0];
		mainGame.gameOverPanel = gameOver;
		return root;
	}

	// After Boot(): a returning player's run (tutorial done), started by the start button.
	public static MainGame StartRun()
	{
		Prefs.SetValue("tutorial", false);
		return StartFirstRun();
	}

	// After Boot(): the Main scene's menus, the run's prefabs, then the start button as the booster menu shows it;
	// the tutorial runs as the prefs say (on for a new player).
	public static MainGame StartFirstRun()
	{
		if (Menus.instance == null)
		{
			BuildMenus();
		}
		RegisterRunPrefabs();
		ClickStart();
		for (int i = 0; i < 30 && (MainGame.instance == null || MainGame.instance.levelContext == null); i++)
		{
			Engine.Step(1);
		}
		Assert.NotNull(MainGame.instance);
		Assert.NotNull(MainGame.instance.levelContext);
		return MainGame.instance;
	}

	public static void ClickStart()
	{
		GameObject.Find("StartButton").SendMessage("OnClick");
	}

	// Runs frames until the cinematic start has handed over to the chase camera and input is on.
	public static void SkipCinematic()
	{
		for (int i = 0; i < 200 && !(MainGame.instance.cameraBehaviour is MonsterChaseCamera); i++)
		{
			Engine.Step(1);
		}
		Assert.IsType<MonsterChaseCamera>(MainGame.instance.cameraBehaviour);
	}

	// Makes the given section the next one generated and runs until the penguin is on it.
	public static TrackSections.TrackSection RunInto(int sectionId)
	{
		MainGame game = MainGame.instance;
		game.trackGenerator.nextTrackSectionDescriptions.Add(DescriptionDatabase.FindDescription<TrackSections.TrackSectionDescription>(sectionId));
		for (int i = 0; i < 1200 && game.currentTrackSection.trackSectionDescription.id != sectionId; i++)
		{
			Engine.Step(1);
		}
		Assert.Equal(sectionId, game.currentTrackSection.trackSectionDescription.id);
		return game.currentTrackSection;
	}

	// Runs until the penguin has come within the given distance of the object, along the track.
	public static void RunUpTo(GameObject target, float distance)
	{
		for (int i = 0; i < 300 && target.transform.position.z - Player.transform.position.z > distance; i++)
		{
			Engine.Step(1);
		}
	}

	public static MonsterController Player
	{
		get { return MainGame.instance.playerController; }
	}

	// What the engine sends the player when its CharacterController runs into an obstacle.
	public static void Hit(GameObject obstacle)
	{
		ControllerColliderHit hit = new ControllerColliderHit();
		hit.controller = Player.controller;
		hit.collider = obstacle.GetComponent<Collider>();
		hit.point = obstacle.transform.position;
		hit.moveDirection = Player.transform.forward;
		Player.SendMessage("OnControllerColliderHit", hit);
	}

	// What the engine sends a trigger when the player's collider enters it.
	public static void Enter(GameObject trigger)
	{
		trigger.SendMessage("OnTriggerEnter", Player.GetComponent<Collider>());
	}
}
