using System.Collections.Generic;
using Powerups;
using TrackSections;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	[Fact]
	public void StartingARunSpendsAHeartAndAppliesUpgradesAndBoosters()
	{
		LocalPlayer player = Boot().localPlayer;
		PenguinItem emperor = (PenguinItem)player.FindItem(70001);
		emperor.levelIndex = 1;
		player.lastSelectedPenguin = emperor.penguinDescription;
		PowerupDescription magnet = Find<PowerupDescription>(60003);
		player.AddItems(magnet, 1);
		MainGame.preselectedPowerups.Add(magnet);

		MainGame game = RunScene.StartRun();

		Assert.Equal(160500, game.currentTrackSection.trackSectionDescription.id);
		Assert.Same(emperor, game.selectedPenguin);
		Assert.Equal(4, emperor.energy);
		Assert.Null(player.FindItem(magnet));
		Assert.InRange(RunScene.Player.GetActivePowerup<FishMagnetPowerup>().GetTimeLeft(), 11.5f, 12f);
		Assert.IsType<StartCinematicCam>(game.cameraBehaviour);
		Assert.True(RunScene.Player.inputDisabled);
		RunScene.SkipCinematic();
		Assert.False(RunScene.Player.inputDisabled);
	}

	[Fact]
	public void ThePenguinRunsSteersJumpsAndSlides()
	{
		Boot();
		MainGame game = RunScene.StartRun();
		RunScene.SkipCinematic();
		Transform penguin = RunScene.Player.transform;
		float distance = game.distance;
		Engine.Step(30);
		Assert.InRange(game.distance - distance, 14f, 17f);
		Assert.Equal(Mathf.FloorToInt(game.score).ToString(), GameObject.Find("ScoreLabel").GetComponent<UILabel>().text);

		Input.axes["Horizontal"] = 1f;
		Engine.Step(10);
		Input.axes["Horizontal"] = 0f;
		Assert.True(penguin.position.x > 1.5f);
		Input.acceleration = new Vector3(-0.4f, 0f, 0f);
		Engine.Step(10);
		Input.acceleration = Vector3.zero;
		Assert.True(penguin.position.x < 0.5f);

		UICamera.fallThrough.SendMessage("OnPress", true);
		Engine.Step(5);
		Assert.True(penguin.position.y > 1f);
		Engine.Step(40);
		Assert.Equal(0f, penguin.position.y);
		Input.axes["Vertical"] = 1f;
		Engine.Step(5);
		Input.axes["Vertical"] = 0f;
		Assert.True(penguin.position.y > 1f);

		RunScene.RunInto(160110);
		Engine.Step(15);
		Assert.True(RunScene.Player.IsSliding());
		Assert.True(RunScene.Player.controller.velocity.z > RunScene.Player.walkSpeed + 1f);
		Assert.True(RunScene.Player.cachedAnimation.IsPlaying("dive") || RunScene.Player.cachedAnimation.IsPlaying("slide"));
		UICamera.fallThrough.SendMessage("OnPress", true);
		Engine.Step(3);
		Assert.Equal(0f, penguin.position.y);
	}

	[Fact]
	public void TheTrackIsGeneratedFromSectionsTheirRequirementsAndModifiersAllow()
	{
		Boot();
		MainGame game = RunScene.StartRun();
		Engine.Step(50);
		List<int> ids = new List<int>();
		foreach (TrackSectionDescription section in game.levelContext.trackSectionHistory)
		{
			ids.Add(section.id);
		}
		Assert.Equal(new int[] { 160500, 160100, 160101, 160102, 160103 }, ids.GetRange(0, 5).ToArray());
		Assert.IsType<StraightSection>(game.activeTrackSections[3]);
		Assert.InRange(game.activeTrackSections[3].trackObjects.Length, 3, 4);
		Assert.IsType<TreeTrunkSection>(game.activeTrackSections[4]);
		Assert.Equal(80f + 20f * game.activeTrackSections[3].trackObjects.Length, game.activeTrackSections[4].endPoint.position.z, 2);
	}

	static GameObject RunUpToRock(MainGame game)
	{
		GameObject rock = RunScene.RunInto(160104).trackObjects[0].transform.FindChild("Rock").gameObject;
		RunScene.RunUpTo(rock, 1f);
		return rock;
	}

	[Fact]
	public void HittingARockKillsThePenguinAndOffersToSaveIt()
	{
		Boot();
		MainGame game = RunScene.StartRun();
		RunScene.SkipCinematic();
		RunScene.Hit(RunUpToRock(game));

		Assert.True(RunScene.Player.IsDead());
		Assert.IsType<DeathCam>(game.cameraBehaviour);
		Assert.Equal(0.2f, Time.timeScale);
		float distance = game.distance;
		Engine.Step(90);
		Assert.Equal(distance, game.distance);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Menus.instance.extraLifePopupMenu.gameObject.activeSelf);
		Assert.Equal("Save the penguin!", Menus.instance.extraLifePopupMenu.titleLabel.text);
		Assert.False(game.hudPanel.activeSelf);
	}

	[Fact]
	public void FallingIntoAnIceHoleDrownsThePenguinUnlessItJumps()
	{
		Boot();
		MainGame game = RunScene.StartRun();
		RunScene.SkipCinematic();
		RunScene.RunInto(160105);
		UICamera.fallThrough.SendMessage("OnPress", true);
		Engine.Step(40);
		Assert.False(RunScene.Player.IsDead());

		RunScene.RunInto(160105);
		Engine.Step(30);
		Assert.True(RunScene.Player.IsDead());
		Assert.IsType<DrowningCam>(game.cameraBehaviour);
		Engine.Step(40);
		Assert.True(Menus.instance.extraLifePopupMenu.gameObject.activeSelf);
	}

	[Fact]
	public void AnIcicleFallsAsThePenguinComesNearAndKillsOnImpact()
	{
		Boot();
		RunScene.StartRun();
		RunScene.SkipCinematic();
		GameObject icicle = RunScene.RunInto(160106).trackObjects[0].gameObject.GetComponentInChildren<TrackObjectAnimationPlayer>().gameObject;
		Assert.False(icicle.renderer.enabled);
		RunScene.RunUpTo(icicle, 10f);
		Engine.Step(1);
		Assert.True(icicle.renderer.enabled);
		Assert.True(icicle.animation.IsPlaying("fall"));
		RunScene.Hit(icicle);
		Assert.True(RunScene.Player.IsDead());
	}

	[Fact]
	public void AnOwnedExtraLifeContinuesTheRunOnALandingSection()
	{
		LocalPlayer player = Boot().localPlayer;
		player.AddItems(Find<PowerupDescription>(60014), 1);
		MainGame game = RunScene.StartRun();
		RunScene.SkipCinematic();
		RunScene.Hit(RunUpToRock(game));
		Engine.Step(90);
		Assert.True(Menus.instance.extraLifePopupMenu.gameObject.activeSelf);

		Engine.Step(125);
		Assert.False(Menus.instance.extraLifePopupMenu.gameObject.activeSelf);
		Engine.Step(5);
		Assert.False(RunScene.Player.IsDead());
		Assert.Equal(160501, game.currentTrackSection.trackSectionDescription.id);
		Assert.IsType<MonsterChaseCamera>(game.cameraBehaviour);
		Assert.Equal(1, game.extraLifeUsed);
		Assert.Null(player.FindItem(60014));
		Assert.True(game.hudPanel.activeSelf);
		float distance = game.distance;
		Engine.Step(30);
		Assert.True(game.distance > distance + 10f);
	}

	[Fact]
	public void GameOverCreditsTheRunSubmitsTheScoreAndSaves()
	{
		MainController main = Boot();
		MainGame game = RunScene.StartRun();
		int gameOvers = 0;
		GameEventManager.instance.GameOverEvent += delegate { gameOvers++; };
		RunScene.SkipCinematic();
		GameObject rock = RunUpToRock(game);
		game.coins = 12.5f;
		RunScene.Hit(rock);
		Engine.Step(90);
		Menus.instance.extraLifePopupMenu.transform.FindChild("CancelButton").SendMessage("OnClick");
		Engine.Step(2);
		Assert.True(Menus.instance.challengeProgressMenu.gameObject.activeSelf);
		Assert.False(game.gameOverPanel.activeSelf);
		Menus.instance.challengeProgressMenu.transform.FindChild("BackButton").SendMessage("OnClick");
		Engine.Step(3);

		float score = game.score;
		Assert.Equal(1, gameOvers);
		Assert.True(game.gameOverPanel.activeSelf);
		Assert.False(game.hudPanel.activeSelf);
		Assert.True(Menus.instance.resourcePanel.activeSelf);
		GameOverMenu menu = game.gameOverPanel.GetComponent<GameOverMenu>();
		Assert.Equal(Mathf.FloorToInt(score).ToString(), menu.totalScoreLabel.text);
		Assert.Equal("12", menu.goldLabel.text);
		Assert.True(menu.highScoreContainer.activeSelf);
		Assert.Equal(Mathf.FloorToInt(score).ToString(), menu.highScoreContainer.GetComponentInChildren<UILabel>().text);
		Assert.Equal(1012, main.localPlayer.coins);
		Assert.Equal(1, main.localPlayer.exp);
		Assert.Equal(score, main.localPlayer.highScore);
		Assert.Equal(Mathf.Floor(score), Mathf.Floor(main.socialPlatformManager.localGameUser.GetHighScore(LeaderboardDescription.global)));

		main.LoadLocalPlayer();
		Assert.Equal(1012, main.localPlayer.coins);
		Assert.Equal(score, main.localPlayer.highScore);
	}

	[Fact]
	public void PausingStopsTheRunAndResumingCountsDownFirst()
	{
		Boot();
		MainGame game = RunScene.StartRun();
		RunScene.SkipCinematic();
		game.pauseButton.SendMessage("OnClick");
		Engine.Step(1);
		Assert.True(game.gamePaused);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(game.hudPanel.activeSelf);
		Vector3 position = RunScene.Player.transform.position;
		Engine.Step(30);
		Assert.Equal(position, RunScene.Player.transform.position);

		Input.SetKeyDown(KeyCode.Escape);
		Engine.Step(2);
		Assert.False(Menus.instance.optionsMenu.gameObject.activeSelf);
		Assert.True(game.hudPanel.activeSelf);
		Assert.Equal("3", game.resumeCountDownPanel.GetComponentInChildren<UILabel>().text);
		Engine.Step(45);
		Assert.True(game.gamePaused);
		Assert.Equal("2", game.resumeCountDownPanel.GetComponentInChildren<UILabel>().text);
		Engine.Step(50);
		Assert.False(game.gamePaused);
		Assert.False(game.resumeCountDownPanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Engine.Step(5);
		Assert.NotEqual(position, RunScene.Player.transform.position);

		game.pauseButton.SendMessage("OnClick");
		Engine.Step(1);
		Menus.instance.optionsMenu.transform.FindChild("BackToPlayerSelectionButton").SendMessage("OnClick");
		Engine.Step(2);
		Assert.Null(MainGame.instance);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Menus.instance.optionsMenu.gameObject.activeSelf);
	}
}
