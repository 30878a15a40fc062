using Powerups;
using UnityEngine;
using Xunit;

public class AchievementTests : SocialScene
{
	static void Friend(string id, string name, bool playing, int score)
	{
		FacebookUserNode friend = new FacebookUserNode { id = id, first_name = name, installed = playing };
		FacebookAccess.friends.Add(friend);
		if (score > 0)
		{
			FacebookAccess.scores.Add(new FacebookScoreNode { user = friend, score = score });
		}
	}

	[Fact]
	public void ARunAdvancesTheAchievementsUnlocksThoseItReachesAndTheSaveKeepsThem()
	{
		MainController main = Boot();
		main.localPlayer.lastSelectedPenguin = Find<PenguinDescription>(70001);
		FinishRun(1200f, delegate(MainGame game) { game.coins = 40; });
		CloseProgressMenu();
		Assert.Equal(1, Ach(210002).achievementValue);
		Assert.Equal(40, Ach(210003).achievementValue);
		Assert.Equal(1200, Ach(210004).achievementValue);
		Assert.True(Ach(210001).IsCompleted());
		Assert.True(Ach(210005).IsCompleted());
		Assert.Contains("Achievement Unlocked:AchScore", log.ToString());
		main.LoadLocalPlayer();
		Assert.Equal(1200, Ach(210004).achievementValue);
		Assert.True(Ach(210001).IsCompleted());
	}

	[Fact]
	public void AchievementsCountOnlyTheirPenguinPowerupLevelAndPlayingFriends()
	{
		MainController main = Boot();
		BuildMenus();
		LocalPlayer player = main.localPlayer;
		player.AddItem(Find<PenguinDescription>(70003).CreateItem());
		Assert.False(Ach(210006).IsCompleted());
		player.AddItem(Find<PenguinDescription>(70002).CreateItem());
		Assert.True(Ach(210006).IsCompleted());

		GameEventManager.instance.NotifyPowerupUsed(Find<PowerupDescription>(60003));
		GameEventManager.instance.NotifyPowerupUsed(Find<PowerupDescription>(60001));
		Assert.Equal(1, Ach(210007).achievementValue);

		player.AddCoins(5000);
		PenguinItem emperor = player.FindItem(Find<PenguinDescription>(70001)) as PenguinItem;
		Assert.True(emperor.TryToLevelUp());
		Assert.True(emperor.TryToLevelUp());
		Assert.Equal(1, Ach(210012).achievementValue);
		Assert.True((player.FindItem(Find<PenguinDescription>(70002)) as PenguinItem).TryToLevelUp());
		Assert.True(Ach(210012).IsCompleted());

		GiftDescription heart = Find<GiftDescription>(40002);
		GameEventManager.instance.NotifyGiftSent(heart, 4);
		GameEventManager.instance.NotifyGiftSent(heart, 3);
		GameEventManager.instance.NotifyGiftAccepted(heart, 2);
		Assert.Equal(7, Ach(210014).achievementValue);
		Assert.Equal(2, Ach(210015).achievementValue);

		Friend("1", "Ann", true, 0);
		Friend("2", "Bob", true, 0);
		Friend("3", "Cid", false, 0);
		FacebookAccess.EnsurePermissions(FacebookPermissionType.publish_actions);
		Engine.Step(1);
		Assert.Equal(2, Ach(210017).achievementValue);
	}

	[Fact]
	public void UnlockedAchievementsShowOneToastAfterAnother()
	{
		MainController main = Boot();
		BuildMenus();
		GameObject toast = new GameObject("AchievementNotification");
		AchievementNotification notification = toast.AddComponent<AchievementNotification>();
		notification.targetY = 100f;
		notification.nameLabel = Label(toast, "Name");
		notification.descriptionLabel = Label(toast, "Description");
		notification.iconSprite = RunScene.Child(toast, "Icon", typeof(UISprite)).GetComponent<UISprite>();
		Engine.Step(1);
		Assert.False(toast.activeSelf);

		main.localPlayer.AddItem(Find<PenguinDescription>(70002).CreateItem());
		GameEventManager.instance.NotifyGiftSent(Find<GiftDescription>(40002), 10);
		Engine.Step(15);
		Assert.True(toast.activeSelf);
		Assert.Equal("Rock on", notification.nameLabel.text);
		Assert.Equal("Unlock the Rockhopper", notification.descriptionLabel.text);
		Assert.Equal("ach_rockhopper", notification.iconSprite.spriteName);
		Assert.Equal(100f, toast.transform.localPosition.y, 1);
		Engine.Step(75);
		Assert.Equal("Generous", notification.nameLabel.text);
		Assert.Equal("ach_sendgifts", notification.iconSprite.spriteName);
		Engine.Step(45);
		Assert.True(toast.activeSelf);
		Engine.Step(30);
		Assert.False(toast.activeSelf);
		Assert.Equal(0f, toast.transform.localPosition.y, 1);
	}

	static GameObject EntryPrefab(string path, bool completed)
	{
		GameObject go = RunScene.Prefab(path, typeof(BoxCollider), typeof(AchievementEntry));
		AchievementEntry entry = go.GetComponent<AchievementEntry>();
		entry.nameLabel = Label(go, "Name");
		entry.pointsLabel = Label(go, "Points");
		entry.descriptionLabel = Label(go, "Description");
		entry.completePercentageLabel = Label(go, "Percent");
		entry.iconSprite = RunScene.Child(go, "Icon", typeof(UISprite)).GetComponent<UISprite>();
		entry.progressBar = Bar(go);
		if (completed)
		{
			RunScene.Child(go, "Done");
		}
		return RunScene.Register(path, go);
	}

	[Fact]
	public void TheAchievementsScreenListsEveryAchievementWithItsProgressAndThePointsEarned()
	{
		MainController main = Boot();
		Menus menus = BuildMenus();
		main.localPlayer.AddItem(Find<PenguinDescription>(70002).CreateItem());
		GameEventManager.instance.NotifyGiftSent(Find<GiftDescription>(40002), 4);
		GameObject screen = RunScene.Hidden(menus.gameObject, "AchievementsMenu");
		screen.AddComponent<UIPanel>().clipRange = new Vector4(0f, -100f, 400f, 300f);
		screen.AddComponent<UIDraggablePanel>();
		AchievementEntryPanel panel = screen.AddComponent<AchievementEntryPanel>();
		UIGrid grid = RunScene.Child(screen, "Grid", typeof(UIGrid)).GetComponent<UIGrid>();
		grid.maxPerLine = 1;
		grid.cellHeight = 100f;
		panel.achievementEntryPrefab = EntryPrefab("UI/AchievementEntry", false);
		panel.achievementCompleteEntryPrefab = EntryPrefab("UI/AchievementCompleteEntry", true);
		UILabel points = RunScene.Label(screen, "Points", typeof(AchievementPointsLabel));
		screen.SetActive(true);
		Engine.Step(2);

		Assert.Equal(17, grid.transform.childCount);
		Assert.Equal("Achievement points: 10/230", points.text);
		Transform top = grid.transform.Find("0");
		Assert.Equal("High scorer", top.Find("Name").GetComponent<UILabel>().text);
		Assert.Equal("ach_locked", top.Find("Icon").GetComponent<UISprite>().spriteName);
		Assert.True(top.Find("Name").gameObject.activeSelf);
		Transform rockhopper = grid.transform.Find("5");
		Assert.NotNull(rockhopper.Find("Done"));
		Assert.Equal("Unlock the Rockhopper", rockhopper.Find("Description").GetComponent<UILabel>().text);
		Assert.Equal("Achievement points: 10", rockhopper.Find("Points").GetComponent<UILabel>().text);
		Assert.Equal("100%", rockhopper.Find("Percent").GetComponent<UILabel>().text);
		Assert.Equal("ach_rockhopper", rockhopper.Find("Icon").GetComponent<UISprite>().spriteName);
		Assert.False(rockhopper.Find("Name").gameObject.activeSelf);
		Transform gifts = grid.transform.Find("13");
		Assert.Null(gifts.Find("Done"));
		Assert.Equal("40%", gifts.Find("Percent").GetComponent<UILabel>().text);
		Assert.Equal(40f, gifts.Find("ProgressBar/Bar").localScale.x, 3);

		screen.SetActive(false);
		GameEventManager.instance.NotifyGiftSent(Find<GiftDescription>(40002), 6);
		Engine.Step(1);
		screen.SetActive(true);
		Engine.Step(1);
		Assert.Equal(17, grid.transform.childCount);
		Assert.NotNull(grid.transform.Find("13").Find("Done"));
		Assert.Equal("Achievement points: 20/230", points.text);
	}

	static GPGAchievementMetadata PlayGamesAchievement(string id, int type, int state, int steps, int stepsToUnlock)
	{
		GPGAchievementMetadata achievement = new GPGAchievementMetadata { achievementId = id, type = type, state = state, completedSteps = steps, numberOfSteps = stepsToUnlock };
		PlayGameServices.achievements.Add(achievement);
		return achievement;
	}

	[Fact]
	public void SignInTakesProgressFromPlayGamesAndNewProgressIsSentToPlayGamesAndFacebook()
	{
		PlayGamesAchievement("ACH_RUNS", 1, 1, 2, 3);
		PlayGamesAchievement("ACH_SCORE", 0, 0, 0, 0);
		GPGAchievementMetadata giant = PlayGamesAchievement("ACH_GIANT", 0, 1, 0, 0);
		GPGAchievementMetadata gifts = PlayGamesAchievement("ACH_SEND_GIFTS", 1, 1, 0, 5);
		Boot();
		Assert.Equal(2, Ach(210002).achievementValue);
		Assert.True(Ach(210001).IsCompleted());
		Assert.False(Ach(210007).IsCompleted());

		GiftDescription heart = Find<GiftDescription>(40002);
		GameEventManager.instance.NotifyGiftSent(heart, 4);
		Assert.Equal(2, gifts.completedSteps);
		for (int i = 0; i < 3; i++)
		{
			GameEventManager.instance.NotifyPowerupUsed(Find<PowerupDescription>(60001));
		}
		Assert.Equal(0, giant.state);

		FacebookAccess.EnsurePermissions(FacebookPermissionType.publish_actions);
		Engine.Step(1);
		GameEventManager.instance.NotifyGiftSent(heart, 6);
		Assert.Equal(5, gifts.completedSteps);
		Assert.Equal(0, gifts.state);
		Assert.Equal(new string[] { "score", "giant", "sendgifts" }, FacebookAccess.achievements.ConvertAll(a => System.IO.Path.GetFileNameWithoutExtension(a.data.achievement.url)));
	}

	[Fact]
	public void SettingsButtonsOpenPlayGamesScreensAndSignOutOfFacebookAndPlayGamesAndBackIn()
	{
		MainController main = Boot();
		Menus menus = BuildMenus();
		GameObject settings = RunScene.Hidden(menus.gameObject, "SettingsMenu", typeof(MenuBase));
		RunScene.Child(settings, "Achievements", typeof(GooglePlayGameServicesAchievementButton));
		RunScene.Child(settings, "Leaderboards", typeof(GooglePlayGameServicesLeaderboardButton));
		GooglePlaySetting googlePlay = RunScene.Child(settings, "GooglePlay", typeof(GooglePlaySetting)).GetComponent<GooglePlaySetting>();
		googlePlay.googlePlayPanel = googlePlay.gameObject;
		googlePlay.googlePlayLoginButton = RunScene.Child(googlePlay.gameObject, "Login", typeof(GooglePlayGameServicesLoginButton));
		googlePlay.googlePlayLoggedInButton = RunScene.Child(googlePlay.gameObject, "LoggedIn");
		RunScene.Child(googlePlay.googlePlayLoggedInButton, "Logout", typeof(GooglePlayLogoutButton));
		FacebookLogoutSetting facebook = RunScene.Child(settings, "Facebook", typeof(FacebookLogoutSetting)).GetComponent<FacebookLogoutSetting>();
		facebook.facebookLogoutPanel = RunScene.Child(facebook.gameObject, "LogoutPanel");
		RunScene.Child(facebook.facebookLogoutPanel, "Logout", typeof(FacebookLogoutButton));
		FacebookAccess.EnsurePermissions(FacebookPermissionType.publish_actions);
		Engine.Step(1);
		settings.GetComponent<MenuBase>().Activate();
		Engine.Step(1);

		Click(settings, "Achievements");
		Click(settings, "Leaderboards");
		Assert.Contains("PlayGameServices.showAchievements", log.ToString());
		Assert.Contains("PlayGameServices.showLeaderboard: LEADERBOARD_DISTANCE", log.ToString());

		Assert.True(facebook.facebookLogoutPanel.activeSelf);
		Assert.True(main.facebookSocialPlatformManager.ready);
		Click(facebook.facebookLogoutPanel, "Logout");
		Assert.False(facebook.facebookLogoutPanel.activeSelf);
		Assert.False(FacebookAccess.IsSessionValid());
		Assert.False(main.facebookSocialPlatformManager.ready);

		Assert.True(googlePlay.googlePlayLoggedInButton.activeSelf);
		Assert.False(googlePlay.googlePlayLoginButton.activeSelf);
		Click(googlePlay.googlePlayLoggedInButton, "Logout");
		Assert.False(PlayGameServices.isSignedIn());
		Assert.False(googlePlay.googlePlayLoggedInButton.activeSelf);
		Engine.Step(15);
		Assert.True(googlePlay.googlePlayLoginButton.activeSelf);
		LocalPlayer player = main.localPlayer;
		player.coins = 1234;
		Click(googlePlay.gameObject, "Login");
		Assert.True(PlayGameServices.isSignedIn());
		for (int i = 0; i < 300 && main.localPlayer == player; i++)
		{
			Engine.Step(1);
		}
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.NotSame(player, main.localPlayer);
		Assert.Equal(1234, main.localPlayer.coins);
		Assert.True(main.socialPlatformManager.ready);
	}

	static string Text(Transform row, string name)
	{
		return row.Find(name).GetComponent<UILabel>().text;
	}

	[Fact]
	public void TheFriendsBoardLoadsOnFacebookSignInRanksPlayersWithTheRunScoreAndFillsUpWithOthers()
	{
		MainController main = Boot();
		Menus menus = BuildMenus();
		Friend("1", "Ann", true, 1500);
		Friend("2", "Bob", true, 300);
		Friend("3", "Cid", true, 0);
		for (int i = 4; i < 10; i++)
		{
			Friend(i.ToString(), "Friend" + i, false, 0);
		}
		GameObject row = RunScene.Prefab("UI/LeaderboardEntry", typeof(LeaderboardEntry));
		LeaderboardEntry entry = row.GetComponent<LeaderboardEntry>();
		entry.background = RunScene.Child(row, "Background", typeof(UISprite)).GetComponent<UISprite>();
		entry.rankLabel = Label(row, "Rank");
		entry.nameLabel = Label(row, "Name");
		entry.scoreLabel = Label(row, "Score");
		entry.playerPortrait = RunScene.Child(row, "Portrait", typeof(UITexture), typeof(PlayerPortrait)).GetComponent<PlayerPortrait>();
		entry.sendGiftButton = RunScene.Child(row, "Gift", typeof(SendSingleGiftButton)).GetComponent<SendSingleGiftButton>();
		entry.sendGiftButton.label = Label(entry.sendGiftButton.gameObject, "Label");
		GameObject board = RunScene.Hidden(menus.gameObject, "Leaderboard", typeof(UIDraggablePanel), typeof(LeaderboardEntryPanel));
		LeaderboardEntryPanel panel = board.GetComponent<LeaderboardEntryPanel>();
		panel.leaderboardEntryPrefab = RunScene.Register("UI/LeaderboardEntry", row);
		panel.connectToFacebookMenu = RunScene.Hidden(board, "ConnectToFacebook");
		panel.loadingAnimation = RunScene.Hidden(board, "Loading");
		Transform grid = RunScene.Child(board, "Grid", typeof(UIGrid)).transform;
		board.SetActive(true);
		Engine.Step(1);
		Assert.True(panel.connectToFacebookMenu.activeSelf);
		Assert.Equal(0, grid.childCount);

		FacebookAccess.EnsurePermissions(FacebookPermissionType.publish_actions);
		Engine.Step(2);
		Assert.Equal(8, grid.childCount);
		Assert.Equal("Ann", Text(grid.Find("1"), "Name"));
		Assert.Equal("Bob", Text(grid.Find("2"), "Name"));
		board.SetActive(false);

		FinishRun(1200f);
		CloseProgressMenu();
		Assert.Equal(1200f, main.socialPlatformManager.localGameUser.GetHighScore(Find<LeaderboardDescription>(80001)));
		Assert.Equal(1200f, main.socialPlatformManager.localGameUser.GetHighScore(Find<LeaderboardDescription>(50002)));
		Assert.Equal(1200, FacebookAccess.scores.Find(s => s.user.id == "local").score);
		board.SetActive(true);
		Engine.Step(1);
		Assert.Equal(9, grid.childCount);
		Transform first = grid.Find("1");
		Assert.Equal("1", Text(first, "Rank"));
		Assert.Equal("Ann", Text(first, "Name"));
		Assert.Equal("1500", Text(first, "Score"));
		Assert.Equal("Send gift", Text(first, "Gift/Label"));
		Assert.Equal("leaderboard_bgcolor2", first.Find("Background").GetComponent<UISprite>().spriteName);
		Transform player = grid.Find("2");
		Assert.Equal("Player", Text(player, "Name"));
		Assert.Equal("1200", Text(player, "Score"));
		Assert.False(player.Find("Gift").gameObject.activeSelf);
		Assert.Equal("leaderboard_bgcolor3", player.Find("Background").GetComponent<UISprite>().spriteName);
		Assert.Equal("Bob", Text(grid.Find("3"), "Name"));
		Transform other = grid.Find("4");
		Assert.StartsWith("Friend", Text(other, "Name"));
		Assert.False(other.Find("Score").gameObject.activeSelf);
		Assert.Equal("Invite", Text(other, "Gift/Label"));
	}

	[Fact]
	public void ScoresOfARunPlayedSignedOutAreKeptInTheSaveAndSentOnSignInAndTheNextStartStaysSignedOut()
	{
		MainController main = Boot();
		GooglePlayGameServicesAccess.SignOut();
		FinishRun(1200f);
		CloseProgressMenu();
		LeaderboardDescription distance = Find<LeaderboardDescription>(80001);
		Assert.Equal(0f, main.socialPlatformManager.localGameUser.GetHighScore(distance));
		Assert.Empty(FacebookAccess.scores);

		main.LoadLocalPlayer();
		GooglePlayGameServicesAccess.Authenticate();
		Assert.Equal(1200f, main.socialPlatformManager.localGameUser.GetHighScore(distance));
		Assert.Equal(1200f, main.socialPlatformManager.localGameUser.GetHighScore(Find<LeaderboardDescription>(50002)));
		FacebookAccess.EnsurePermissions(FacebookPermissionType.publish_actions);
		Engine.Step(1);
		Assert.Equal(1200, FacebookAccess.scores[0].score);
		Assert.Equal(1200f, main.facebookSocialPlatformManager.localGameUser.GetHighScore(distance));

		GooglePlayGameServicesAccess.SignOut();
		Engine.Quit();
		Forget();
		Boot();
		Assert.False(PlayGameServices.isSignedIn());
	}

	[Fact]
	public void TheExtraLifePopupTellsHowFarTheNextFriendsDistanceIs()
	{
		Boot();
		Friend("1", "Ann", true, 2000);
		FacebookAccess.EnsurePermissions(FacebookPermissionType.publish_actions);
		Engine.Step(2);
		MainGame game = RunScene.StartRun();
		ExtraLifePopupMenu popup = Menus.instance.extraLifePopupFriendMenu;
		popup.portrait = RunScene.Child(popup.gameObject, "Portrait", typeof(UITexture), typeof(PlayerPortrait)).GetComponent<PlayerPortrait>();
		RunScene.SkipCinematic();
		GameObject rock = RunScene.RunInto(160104).trackObjects[0].transform.FindChild("Rock").gameObject;
		RunScene.RunUpTo(rock, 1f);
		RunScene.Hit(rock);
		Engine.Step(90);
		Assert.True(popup.gameObject.activeSelf);
		Assert.Equal("Only " + Mathf.FloorToInt(2000 - game.score) + " more to beat", popup.descriptionLabel1.text);
		Assert.Equal("Ann's high score", popup.descriptionLabel2.text);
	}
}
