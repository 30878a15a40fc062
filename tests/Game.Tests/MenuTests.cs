using UnityEngine;
using Xunit;

public class MenuTests : MenuScene
{
	static T OnScreen<T>() where T : Component
	{
		GameObject root = BradevioMainController.instance.rootScene;
		return root == null ? null : root.GetComponentInChildren<T>();
	}

	[Fact]
	public void TheIntroCanBeSkippedThenTheTitleMenuStartsTheGameAndEscapeGoesBackThenQuits()
	{
		GameObject intro = Root("Intro");
		intro.AddComponent<IntroScene>();
		Add<SkipIntroButton>(intro, "Skip");
		Prefab("Scenes/IntroScene", intro);
		GameObject title = Root("Title");
		UIController ui = title.AddComponent<UIController>();
		MainMenu menu = Menu<MainMenu>(title, "MainMenu");
		ui.defaultMenu = menu.menuBase;
		Add<IntroButton>(menu.gameObject, "Intro");
		Prefab("Scenes/MainMenuScene", title);
		GameObject selection = Root("Selection");
		selection.AddComponent<BackToMainMenu>();
		Prefab("Scenes/PlayerSelectionScene", selection);

		Boot();
		Click(OnScreen<SkipIntroButton>());
		Assert.NotNull(OnScreen<MainMenu>());
		Assert.True(Prefs.GetBool("IntroPlayed", false));

		Click(OnScreen<IntroButton>());
		Assert.NotNull(OnScreen<IntroScene>());
		Engine.Step(1);
		Assert.NotNull(OnScreen<MainMenu>());

		OnScreen<MainMenu>().SendMessage("OnStartClicked");
		Engine.Step(1);
		Assert.NotNull(OnScreen<BackToMainMenu>());
		Escape();
		Assert.NotNull(OnScreen<MainMenu>());
		Assert.False(Engine.hasQuit);
		Escape();
		Assert.True(Engine.hasQuit);
	}

	static T Toggle<T>(GameObject parent, string name, string pref) where T : ToggleButton
	{
		GameObject go = Child(parent, name);
		go.AddComponent<BoxCollider>();
		T toggle = go.AddComponent<T>();
		toggle.sprite = go.AddComponent<UISprite>();
		toggle.selectedSpriteName = "on";
		toggle.unselectedSpriteName = "off";
		typeof(T).GetField("pref").SetValue(toggle, pref);
		return toggle;
	}

	static TabbedPanelMenuTab Tab(GameObject tabs, string name, GameObject panel)
	{
		TabbedPanelMenuTab tab = Add<TabbedPanelMenuTab>(tabs, name);
		tab.categoryName = name;
		tab.panel = panel;
		tab.selectedBg = Child(tab.gameObject, "Selected");
		tab.unselectedBg = Child(tab.gameObject, "Unselected");
		return tab;
	}

	[Fact]
	public void SettingsTabsAndTogglesKeepTheChoiceAndEscapeGoesBack()
	{
		Boot();
		GameObject root = Root("UI");
		UIController ui = root.AddComponent<UIController>();
		MenuBase options = Child(root, "Options").AddComponent<MenuBase>();
		ui.defaultMenu = options;
		GotoMenuButton gotoSettings = Add<GotoMenuButton>(options.gameObject, "Settings");
		SettingsMenu settings = Child(root, "Settings").AddComponent<SettingsMenu>();
		gotoSettings.gotoMenu = settings;
		UILabel version = Label(settings.gameObject, "Version");
		version.gameObject.AddComponent<GameVersionLabel>();
		Add<MenuBackButton>(settings.gameObject, "Back");
		GameObject game = Child(settings.gameObject, "GamePanel");
		GameObject friends = Child(settings.gameObject, "FriendsPanel");
		TabbedPanelMenu tabs = Add<TabbedPanelMenu>(settings.gameObject, "Tabs");
		tabs.tabs = new TabbedPanelMenuTab[] { Tab(tabs.gameObject, "Game", game), Tab(tabs.gameObject, "Friends", friends) };
		PrefToggleButton tutorialOn = Toggle<PrefToggleButton>(game, "TutorialOn", "tutorial");
		tutorialOn.on = true;
		PrefToggleButton tutorialOff = Toggle<PrefToggleButton>(game, "TutorialOff", "tutorial");
		tutorialOn.counterparts = new ToggleButton[] { tutorialOff };
		tutorialOff.counterparts = new ToggleButton[] { tutorialOn };
		PrefToggleGroupOnButton facebook = Toggle<PrefToggleGroupOnButton>(friends, "Facebook", "friendmarker");
		facebook.groupOption = "facebook";
		facebook.isDefaultGroupOption = true;
		PrefToggleGroupOnButton gameCenter = Toggle<PrefToggleGroupOnButton>(friends, "GameCenter", "friendmarker");
		gameCenter.groupOption = "gamecenter";
		gameCenter.gameObject.AddComponent<GameCenterFriendMarkerSettingEntry>();
		PrefToggleGroupOffButton off = Toggle<PrefToggleGroupOffButton>(friends, "Off", "friendmarker");
		facebook.counterparts = new ToggleButton[] { off };
		off.counterparts = new ToggleButton[] { facebook };
		root.SetActive(true);
		Engine.Step(1);

		Click(gotoSettings);
		Assert.False(options.gameObject.activeSelf);
		Assert.Equal("Version 1.0.0", version.text);
		Assert.True(game.activeSelf);
		Assert.False(friends.activeSelf);

		Click(tabs.tabs[1]);
		Assert.False(game.activeSelf);
		Assert.False(gameCenter.gameObject.activeSelf);
		Assert.Equal("off", facebook.sprite.spriteName);
		Click(facebook);
		Assert.Equal("on", facebook.sprite.spriteName);
		Assert.Equal("off", off.sprite.spriteName);
		Click(tabs.tabs[0]);
		Click(tutorialOff);
		Assert.Equal("on", tutorialOff.sprite.spriteName);
		Assert.False(tutorialOff.collider.enabled);

		Escape();
		Assert.False(settings.gameObject.activeSelf);
		Assert.True(options.gameObject.activeSelf);

		Prefs.SetValue("AdConfigXmlCached", (string)null);
		Engine.Quit();
		Reboot();
		Assert.False(Prefs.GetBool("tutorial", true));
		Assert.Equal("facebook", Utils.PrefUtils.GetGroupOption("friendmarker", null));
	}

	[Fact]
	public void ASaveFromANewerVersionAsksForTheUpdateAndNoPlaysOnWithoutTouchingTheCloudSave()
	{
		CloudData newer = new CloudData("another device", "9.0.0");
		newer.IncrementVersion();
		string cloud = System.Convert.ToBase64String(Utils.BinarySaveUtils.CompressBytes(newer.Serialize()));
		PlayGameServices.setStateData(cloud, 0);
		PlayGameServices.updateCloudDataForKey(0, false);
		UpdateGameMenu update = null;
		Scenes.Register();
		Engine.RegisterLevel("loading", delegate
		{
			MainController main = new GameObject("MainController").AddComponent<MainController>();
			main.descriptionXmls = Scenes.DescriptionXmls();
			main.defaultOnPrefs = new string[0];
			main.fonts = new UIFont[0];
			GameObject ui = new GameObject("UI");
			ui.AddComponent<UIController>();
			update = Menu<UpdateGameMenu>(ui, "UpdateGame");
			Add<UpdateGameMenuYesButton>(update.gameObject, "Yes");
			Add<UpdateGameMenuNoButton>(update.gameObject, "No");
			LoadingScene loading = new GameObject("LoadingScene").AddComponent<LoadingScene>();
			loading.saveConflictMenu = Menu<SaveConflictMenu>(ui, "SaveConflict");
			loading.updateGameMenu = update;
		});
		Engine.LoadLevel("loading");
		Engine.Step(5);
		Assert.True(update.gameObject.activeSelf);

		Click(update.GetComponentInChildren<UpdateGameMenuYesButton>());
		Assert.Contains("OpenURL: market://details?id=YOUR_GOOGLE_PLAY_APP_ID", log.ToString());
		Assert.Equal("loading", Application.loadedLevelName);

		Click(update.GetComponentInChildren<UpdateGameMenuNoButton>());
		Assert.False(update.gameObject.activeSelf);
		Engine.Step(2);
		Assert.Equal("Main", Application.loadedLevelName);
		Engine.Pause();
		Assert.Equal(cloud, PlayGameServices.stateDataForKey(0));
	}

	[Fact]
	public void TheMelvadexPageOpensOverTheTitleMenuAndBackClosesIt()
	{
		Boot();
		GameObject root = Root("UI");
		UIController ui = root.AddComponent<UIController>();
		ui.defaultMenu = Child(root, "Title").AddComponent<MenuBase>();
		GotoMenuButton open = Add<GotoMenuButton>(ui.defaultMenu.gameObject, "Melvadex");
		open.hideCurrentMenu = false;
		open.gotoMenu = Child(root, "Melvadex").AddComponent<MelvadexMenu>();
		MenuBackButton back = Add<MenuBackButton>(open.gotoMenu.gameObject, "Back");
		root.SetActive(true);
		Engine.Step(1);

		Click(open);
		Assert.True(open.gotoMenu.gameObject.activeSelf);
		Assert.True(ui.defaultMenu.gameObject.activeSelf);
		Click(back);
		Assert.False(open.gotoMenu.gameObject.activeSelf);
		Assert.True(ui.defaultMenu.gameObject.activeSelf);
	}

	[Fact]
	public void ZoneMusicAndSoundsKeepTheChannelVolumesAndAFadeInRisesToTheSourceVolume()
	{
		Boot();
		Find<DebugEntryDescription>(250008).Start();
		GameObject music = Root("Music");
		BgMusicZoneManager manager = music.AddComponent<BgMusicZoneManager>();
		BgMusicZone zone = Add<BgMusicZone>(music, "Zone");
		zone.bgAudioClips = new AudioClip[] { new AudioClip() };
		music.SetActive(true);
		zone.SendMessage("OnTriggerEnter");
		Engine.Step(60);
		AudioSource musicSource = manager.GetComponent<AudioSource>();
		Assert.Equal(0f, musicSource.volume);

		GameObject sound = Root("Sound");
		PlaySoundOnEnable scaled = sound.AddComponent<PlaySoundOnEnable>();
		scaled.audioClip = new AudioClip();
		scaled.channelType = AudioChannelType.UI_Menu;
		scaled.scaleOthers = true;
		sound.SetActive(true);
		Assert.Equal(0f, musicSource.volume);
		Engine.Step(2);
		Assert.Equal(0f, Utils.AudioUtils.GetVolume(AudioChannelType.Music));

		GameObject fade = Root("FadeIn");
		AudioSource fadeSource = fade.AddComponent<AudioSource>();
		fadeSource.volume = 0.8f;
		fade.AddComponent<AudioFadeIn>().fadeInAudioSource = fadeSource;
		fade.SetActive(true);
		Engine.Step(2);
		Assert.InRange(fadeSource.volume, 0f, 0.1f);
		Engine.Step(40);
		Assert.Equal(0.8f, fadeSource.volume);
	}
}
