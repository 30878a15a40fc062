using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RunTests2 : GameTest
{
	static T First<T>(List<Pickup> pickups) where T : Pickup
	{
		return (T)pickups.Find(delegate(Pickup p) { return p is T && (!(p is LetterPickup) || ((LetterPickup)p).letter != 0); });
	}

	[Fact]
	public void PickingUpFishCoinsTokensAndLettersAddsThemToTheRun()
	{
		Boot();
		MainGame game = RunScene2.StartRun();
		List<Pickup> pickups = RunScene2.Pickups(game, 300);
		StarPickup fish = First<StarPickup>(pickups);
		LetterPickup letter = First<LetterPickup>(pickups);
		char letterShown = letter.letter;
		RunScene.Enter(fish.gameObject);
		RunScene.Enter(First<CoinPickup>(pickups).gameObject);
		RunScene.Enter(First<TokenPickup>(pickups).gameObject);
		RunScene.Enter(letter.gameObject);
		Assert.Equal(1f, game.starScore);
		Assert.Equal(1f, game.coins);
		Assert.Equal(1, game.tokens);
		Assert.Equal(new List<char> { letterShown }, game.lettersCollected);
		Assert.False(fish.gameObject.activeSelf);
	}

	[Fact]
	public void WithTheCoinDoublerOwnedEachCoinGivesTwo()
	{
		Boot().localPlayer.AddItems(Find<ItemDescription>(60015), 1);
		MainGame game = RunScene2.StartRun();
		List<Pickup> coins = RunScene2.Pickups(game, 300).FindAll(delegate(Pickup p) { return p is CoinPickup; });
		foreach (Pickup coin in coins)
		{
			RunScene.Enter(coin.gameObject);
		}
		Assert.NotEmpty(coins);
		Assert.Equal(2f * coins.Count, game.coins);
	}

	[Fact]
	public void APiecesPickupLineAndItsPickupGroupGetTheirPickupsApart()
	{
		Boot();
		GameObject ramp = RunScene.TrackPiece("Track/Ramp");
		GameObject group = RunScene.Child(ramp, "Group");
		group.tag = "PickupGroup";
		RunScene.Child(group, "Pickup", typeof(PickupWaypoint)).transform.localPosition = new Vector3(3f, 1f, 5f);
		RunScene.Child(group, "Pickup", typeof(PickupWaypoint)).transform.localPosition = new Vector3(3f, 1f, 15f);
		RunScene.Register("Track/Ramp", ramp);
		RunScene2.StartRun();
		Transform piece = RunScene.RunInto(160101).trackObjects[0].transform;
		Pickup[] line = Utils.GameObjectUtils.FindComponentsInChildren<Pickup>(piece.gameObject, 0);
		Assert.Equal(5, line.Length);
		Assert.All(line, delegate(Pickup p) { Assert.Equal(0f, p.transform.localPosition.x, 3); });
		Assert.Equal(5, piece.FindChild("Group").GetComponentsInChildren<Pickup>().Length);
	}

	[Fact]
	public void AGiantPowerupMakesThePenguinInvincibleUntilItsCountdownRunsOut()
	{
		Boot();
		MainGame game = RunScene2.StartRun();
		RunScene.Enter(RunScene2.PowerupPickup(game, 60001));
		Engine.Step(2);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(RunScene.Player.invincible);
		Assert.Equal(2f, RunScene.Player.penguinContainer.localScale.x);
		Assert.True(game.powerupCountDownPanel.gameObject.activeSelf);
		Assert.Equal("8.0", game.powerupCountDownPanel.label.text);
		Engine.Step(120);
		Assert.Equal("4.0", game.powerupCountDownPanel.label.text);
		Engine.Step(120);
		Assert.False(RunScene.Player.invincible);
		Assert.Equal(1f, RunScene.Player.penguinContainer.localScale.x);
		Assert.False(game.powerupCountDownPanel.gameObject.activeSelf);
		Assert.Equal(1, game.powerupsCollected);
		Assert.False(RunScene.Player.IsDead());
	}

	[Fact]
	public void FishFillTheFlightMeterAndAFullMeterFliesThePenguinUntilTheFlightEnds()
	{
		Boot();
		MainGame game = RunScene2.StartRun();
		UILabel meterLabel = RunScene2.Find<FlightMeter>().progressLabel;
		int fish = 0;
		foreach (Pickup pickup in RunScene2.Pickups(game, 500))
		{
			if (pickup is StarPickup && !game.IsInFlightMode())
			{
				RunScene.Enter(pickup.gameObject);
				fish++;
				if (fish == 200)
				{
					Assert.Equal("60 %", meterLabel.text);
				}
			}
		}
		Assert.Equal(334, fish);
		Assert.NotNull(game.GetFlightMode());
		Assert.Equal(160150, game.currentTrackSection.trackSectionDescription.id);
		Assert.True(RunScene.Player.plane.activeSelf);
		Assert.True(game.flightSkyBox.activeSelf);
		Assert.Equal("12 sec", meterLabel.text);
		float start = Time.time;
		Engine.Step(36);
		Assert.Equal("11 sec", meterLabel.text);
		for (int i = 0; i < 400 && game.IsInFlightMode(); i++)
		{
			Engine.Step(1);
		}
		Assert.InRange(Time.time - start, 11.9f, 12.1f);
		Engine.Step(1);
		Assert.False(game.IsInFlightMode());
		Assert.Equal(160501, game.currentTrackSection.trackSectionDescription.id);
		Assert.Null(game.GetFlightMode());
		Assert.False(RunScene.Player.plane.activeSelf);
		Assert.True(game.defaultSkyBox.activeSelf);
		Assert.Equal("0 %", meterLabel.text);
		Assert.Equal(1, game.bonusModeCount);
		Assert.False(RunScene.Player.IsDead());
	}

	[Fact]
	public void AnIceBlockFreezesThePenguinUntilItIsTappedFreeFiveTimes()
	{
		Boot();
		MainGame game = RunScene2.StartRun();
		GameObject trap = RunScene.Child(game.currentTrackSection.trackObjects[0].gameObject, "IceBlockTrap", typeof(BoxCollider), typeof(FreezeOnPlayerImpact));
		RunScene.Enter(trap);
		IceBlockTapPanel panel = game.iceBlockTapPanel;
		Assert.True(RunScene.Player.frozen);
		Assert.True(panel.gameObject.activeSelf);
		Assert.Equal("5", panel.countLabel.text);
		for (int i = 0; i < 4; i++)
		{
			panel.SendMessage("OnPress", true);
		}
		Assert.Equal("1", panel.countLabel.text);
		Assert.True(RunScene.Player.frozen);
		panel.SendMessage("OnPress", true);
		Assert.False(RunScene.Player.frozen);
		Engine.Step(2);
		Assert.False(panel.gameObject.activeSelf);
		Assert.Null(game.GetComponent<FreezeMode>());
	}

	// Runs until the penguin reaches the trigger of that kind on the section, then sends what the engine would.
	static void RunInto<T>(TrackSections.TrackSection section) where T : Component
	{
		GameObject trigger = section.trackObjects[0].gameObject.GetComponentInChildren<T>().gameObject;
		for (int i = 0; i < 300 && RunScene.Player.transform.position.z < trigger.transform.position.z; i++)
		{
			Engine.Step(1);
		}
		RunScene.Enter(trigger);
	}

	[Fact]
	public void TheFirstRunTeachesJumpingAndAPowerupThenEndsTheTutorial()
	{
		Boot();
		MainGame game = RunScene2.StartFirstRun();
		List<TrackSections.TrackSection> sections = new List<TrackSections.TrackSection>(game.activeTrackSections);
		Assert.True(game.IsInTutorial());
		Assert.Equal(160601, sections[1].trackSectionDescription.id);
		Assert.False(game.tutorialPanel.gameObject.activeSelf);
		RunInto<TutorialStart>(sections[1]);
		Assert.True(game.tutorialPanel.gameObject.activeSelf);
		Assert.Equal("Tap to jump!", game.tutorialPanel.tutorialTextLabel.text);
		RunInto<TutorialEnd>(sections[1]);
		Engine.Step(1);
		Assert.False(game.tutorialPanel.gameObject.activeSelf);
		Assert.Equal("Great job!", game.bigTextPanel.label.text);
		RunInto<TutorialStart>(sections[2]);
		Assert.Equal("Grab the powerup and smash through!", game.tutorialPanel.tutorialTextLabel.text);
		RunInto<PowerupPickup>(sections[2]);
		RunInto<PowerupTutorialEnd>(sections[2]);
		Engine.Step(1);
		Assert.False(game.IsInTutorial());
		Assert.Equal("Tutorial completed!", game.bigTextPanel.label.text);
		Assert.False(Prefs.GetBool("tutorial", true));
	}

	[Fact]
	public void MissingThePowerupInTheTutorialSendsThePenguinBackToTryAgain()
	{
		Boot();
		MainGame game = RunScene2.StartFirstRun();
		TrackSections.TrackSection section = game.activeTrackSections[2];
		RunInto<TutorialStart>(section);
		Vector3 restart = RunScene.Player.transform.position;
		RunInto<PowerupTutorialEnd>(section);
		Assert.True(game.IsInTutorial());
		Assert.Equal("Try again!", game.bigTextPanel.label.text);
		Assert.True((restart - RunScene.Player.transform.position).magnitude < 1f);
	}

	[Fact]
	public void TheHudFollowsScoreCoinsFlightMeterDistanceAndLetters()
	{
		MainController main = Boot();
		main.localPlayer.highScore = 30f;
		MainGame game = RunScene2.StartRun();
		UILabel score = RunScene2.Find<InGameScoreLabel>().GetComponent<UILabel>();
		UILabel coins = RunScene2.Find<InGameCoinsLabel>().GetComponent<UILabel>();
		UILabel meter = RunScene2.Find<FlightMeter>().progressLabel;
		DistanceMilestoneBanner milestone = RunScene2.Find<DistanceMilestoneBanner>();
		HighscoreBanner highscore = RunScene2.Find<HighscoreBanner>();
		LetterCollectNotification letters = RunScene2.Find<LetterCollectNotification>();
		Assert.Equal("0", coins.text);
		Assert.Equal("0 %", meter.text);
		Assert.Equal("1", RunScene2.Find<LevelMeter>().label.text);
		List<Pickup> pickups = RunScene2.Pickups(game, 300);
		for (int i = 0; i < 4; i++)
		{
			RunScene.Enter(pickups.Find(delegate(Pickup p) { return p is StarPickup && p.gameObject.activeSelf; }).gameObject);
		}
		RunScene.Enter(First<CoinPickup>(pickups).gameObject);
		LetterPickup letter = First<LetterPickup>(pickups);
		RunScene.Enter(letter.gameObject);
		Assert.Equal(Mathf.FloorToInt(game.distance + 4f).ToString(), score.text);
		Assert.Equal("1", coins.text);
		Assert.Equal("1 %", meter.text);
		Assert.True(letters.gameObject.activeSelf);
		Assert.Contains("[FFFFFF]" + letter.letter, letters.lettersLabel.text);
		Assert.False(highscore.animation.isPlaying);
		for (int i = 0; i < 400 && game.distance < 100f; i++)
		{
			Engine.Step(1);
		}
		Engine.Step(1);
		Assert.Equal(Mathf.FloorToInt(game.score).ToString(), score.text);
		Assert.Equal("100m", milestone.distanceLabel.text);
		Assert.False(highscore.enabled);
		Assert.False(letters.gameObject.activeSelf);
	}

	[Fact]
	public void TheSelectedHelperFollowsThePenguinAndAddsItsUpgrade()
	{
		MainController main = Boot();
		SupportCharacterDescription walrus = Find<SupportCharacterDescription>(220002);
		main.localPlayer.AddItem(walrus.CreateItem());
		main.localPlayer.selectedSupportCharacter = walrus;
		MainGame game = RunScene2.StartRun();
		SupportCharacterController helper = game.GetComponentInChildren<SupportCharacterController>();
		Assert.Same(RunScene.Player, helper.followingTarget);
		Engine.Step(90);
		Transform penguin = RunScene.Player.transform;
		Assert.True((helper.transform.position - penguin.TransformPoint(helper.targetOffset)).magnitude < 2f);
		Assert.Equal(penguin.rotation, helper.transform.rotation);
		RunScene.Enter(RunScene2.PowerupPickup(game, 60003));
		Engine.Step(2);
		Assert.Equal("11.0", game.powerupCountDownPanel.label.text);
	}

	[Fact]
	public void AFishMagnetPullsFishInUntilAnotherPowerupReplacesIt()
	{
		Boot();
		MainGame game = RunScene2.StartRun();
		RunScene.Enter(RunScene2.PowerupPickup(game, 60003));
		Engine.Step(31);
		Assert.Equal("9.0", game.powerupCountDownPanel.label.text);
		RunScene.Enter(RunScene2.PowerupPickup(game, 60003));
		Engine.Step(1);
		Assert.Equal("10.0", game.powerupCountDownPanel.label.text);
		StarPickup fish = First<StarPickup>(RunScene2.Pickups(game, 20));
		FishMagnetEffect magnet = fish.GetComponentInChildren<FishMagnetEffect>();
		RunScene.Enter(magnet.gameObject);
		Vector3 start = fish.transform.position;
		Engine.Step(5);
		Assert.True((fish.transform.position - RunScene.Player.transform.position).magnitude < 1f);
		Assert.True((fish.transform.position - start).magnitude > 1f);
		RunScene.Enter(RunScene2.PowerupPickup(game, 60001));
		Engine.Step(1);
		Assert.False(RunScene.Player.HasActivePowerup<FishMagnetPowerup>());
		Assert.True(RunScene.Player.HasActivePowerup<GiantPowerup>());
		Assert.Empty(game.GetComponentsInChildren<FishMagnetEffect>());
	}

	[Fact]
	public void DuringAFishFrenzyNewFishAreGoldenAndWorthFiveStars()
	{
		Boot();
		MainGame game = RunScene2.StartRun();
		RunScene.Enter(RunScene2.PowerupPickup(game, 60002));
		Engine.Step(2);
		List<Pickup> pickups = RunScene2.Pickups(game, 50);
		List<Pickup> golden = pickups.FindAll(delegate(Pickup p) { return p.pickupDescription.id == 180005; });
		Assert.True(golden.Count > 30);
		RunScene.Enter(golden[0].gameObject);
		Assert.Equal(5f, game.starScore);
	}

	[Fact]
	public void AFishCrateGivesItsCoinsAtOnceWithoutACountdown()
	{
		Boot();
		MainGame game = RunScene2.StartRun();
		RunScene.Enter(RunScene2.PowerupPickup(game, 60007));
		Engine.Step(30);
		Assert.Equal(50f, game.coins);
		Assert.Equal("50", RunScene2.Find<InGameCoinsLabel>().GetComponent<UILabel>().text);
		Assert.False(game.powerupCountDownPanel.gameObject.activeSelf);
	}

	[Fact]
	public void PermanentPowerupsStayAndASaveMeContinuesTheRunAfterADeath()
	{
		Boot();
		MainGame game = RunScene2.StartRun();
		RunScene.Enter(RunScene2.PowerupPickup(game, 60008));
		RunScene.Enter(RunScene2.PowerupPickup(game, 60005));
		Engine.Step(2);
		Assert.Equal(2, RunScene.Player.jumpCount);
		Assert.False(game.powerupCountDownPanel.gameObject.activeSelf);
		RunScene.Hit(RunScene.Child(game.currentTrackSection.trackObjects[0].gameObject, "Mine", typeof(BoxCollider), typeof(ExplosionOnImpact)));
		Assert.True(RunScene.Player.IsDead());
		for (int i = 0; i < 150 && RunScene.Player.IsDead(); i++)
		{
			Engine.Step(1);
		}
		Assert.False(RunScene.Player.IsDead());
		Assert.False(RunScene.Player.HasActivePowerup<ExtraLifePowerup>());
		Assert.True(RunScene.Player.HasActivePowerup<DoubleJumpPowerup>());
		Assert.False(Menus.instance.extraLifePopupMenu.gameObject.activeSelf);
		Assert.Equal(2, RunScene.Player.jumpCount);
	}

	[Fact]
	public void ARocketCarriesThePenguinAboveTheTrackThenHandsItBack()
	{
		Boot();
		MainGame game = RunScene2.StartRun();
		float start = game.distance;
		RunScene.Enter(RunScene2.PowerupPickup(game, 60009));
		Engine.Step(30);
		Assert.False(RunScene.Player.enabled);
		Assert.True(RunScene.Player.rocket.activeSelf);
		Assert.IsType<RocketCamera>(game.cameraBehaviour);
		Assert.True(RunScene.Player.transform.position.y > game.GetCurrentTrackCameraHeightAtPosition(RunScene.Player.transform.position) + 2f);
		for (int i = 0; i < 300 && !RunScene.Player.enabled; i++)
		{
			Engine.Step(1);
		}
		Assert.True(RunScene.Player.enabled);
		Assert.False(RunScene.Player.rocket.activeSelf);
		Assert.IsType<MonsterChaseCamera>(game.cameraBehaviour);
		Assert.InRange(game.distance - start, 290f, 320f);
	}
}
