using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ChallengeTests : SocialScene
{
	static List<string> Progress(ChallengeItem challenge)
	{
		return challenge.tasks.ConvertAll(delegate(ChallengeTask task) { return task.GetProgressText(); });
	}

	[Fact]
	public void ARunAdvancesEachTaskByItsOwnMeasureAndANewWeekBringsFreshTasksThatCountAgain()
	{
		Boot();
		ChallengeItem daily = ChallengeManager.instance.dailyChallengeItem;
		ChallengeItem weekly = ChallengeManager.instance.weeklyChallengeItem;
		System.DateTime dailyStart = daily.startTime;
		int distanceGoal = daily.tasks[0].GetMaxValue();
		FinishRun(1200f, delegate(MainGame game)
		{
			game.bonusModeCount = 1;
			game.powerupsCollected = 2;
			game.tokens = 3;
			game.lettersCollected.AddRange("SXF");
		});
		Assert.Equal(new string[] { distanceGoal + "/" + distanceGoal, "1/3", "1200/5000", "1/1", "2/2", "2/4" }, Progress(daily));
		Assert.Equal("3/" + weekly.tasks[0].GetMaxValue(), weekly.tasks[0].GetProgressText());
		CloseProgressMenu();

		DateTimeManager.instance.timeOffset = 7 * 86400;
		FinishRun(300f, delegate(MainGame game) { game.tokens = 1; });
		Assert.Equal(dailyStart.AddDays(7), daily.startTime);
		Assert.Equal(new string[] { "300/" + daily.tasks[0].GetMaxValue(), "1/3", "300/5000", "0/1", "0/2", "0/4" }, Progress(daily));
		Assert.Equal("1/" + weekly.tasks[0].GetMaxValue(), weekly.tasks[0].GetProgressText());
	}

	[Fact]
	public void AfterARunThePopupPaysCompletedTasksAndTheChallengeMenuShowsThemWithTheTimeLeft()
	{
		MainController main = Boot();
		System.DateTime now = System.DateTime.Now;
		int days = ((int)System.DayOfWeek.Tuesday - (int)now.DayOfWeek + 6) % 7 + 1;
		DateTimeManager.instance.timeOffset = (float)(now.Date.AddDays(days).AddHours(18) - now).TotalSeconds;
		Menus menus = BuildMenus();
		int coins = main.localPlayer.coins;
		MainGame game = FinishRun(1200f, delegate(MainGame run)
		{
			run.bonusModeCount = 1;
			run.lettersCollected.AddRange("HF");
		});
		ChallengeItem daily = ChallengeManager.instance.dailyChallengeItem;
		int distanceReward = daily.tasks[0].GetMaxValue() == 500 ? 100 : 200;
		Transform grid = menus.challengeProgressMenu.taskGrid.transform;
		Assert.Equal(5, grid.childCount);
		Engine.Step(60);
		Transform run = grid.GetChild(0);
		Assert.NotNull(run.Find("Done"));
		Assert.True(run.Find("Tick").gameObject.activeSelf);
		Assert.False(run.Find("RewardCount").gameObject.activeSelf);
		Transform play = grid.GetChild(1);
		Assert.Equal("Play 3 games", play.Find("Description").GetComponent<UILabel>().text);
		Assert.Equal("1/3", play.Find("Progress").GetComponent<UILabel>().text);
		Assert.Equal("150", play.Find("RewardCount").GetComponent<UILabel>().text);
		Assert.Equal(100f / 3f, play.Find("ProgressBar/Bar").localScale.x, 3);
		Assert.Equal(coins + distanceReward + 100, main.localPlayer.coins);
		Assert.Equal(2, Ach(210016).achievementValue);
		CloseProgressMenu();
		Assert.True(game.gameOverPanel.activeSelf);

		GameObject menu = RunScene.Hidden(menus.gameObject, "ChallengeMenu", typeof(MenuBase), typeof(ChallengeMenu2));
		ChallengeMenu2 challengeMenu = menu.GetComponent<ChallengeMenu2>();
		challengeMenu.taskEntryPrefab = menus.challengeProgressMenu.taskEntryPrefab;
		challengeMenu.taskCompletedEntryPrefab = menus.challengeProgressMenu.taskCompletedEntryPrefab;
		challengeMenu.dailyTaskGrid = RunScene.Child(menu, "Daily", typeof(UIGrid)).GetComponent<UIGrid>();
		challengeMenu.weeklyTaskGrid = RunScene.Child(menu, "Weekly", typeof(UIGrid)).GetComponent<UIGrid>();
		challengeMenu.dailyChallengeTimeLeftLabel = Label(menu, "DailyTimeLeft");
		challengeMenu.weeklyChallengeTimeLeftLabel = Label(menu, "WeeklyTimeLeft");
		menu.SetActive(true);
		Engine.Step(1);
		Assert.Equal(6, challengeMenu.dailyTaskGrid.transform.childCount);
		Assert.Equal(1, challengeMenu.weeklyTaskGrid.transform.childCount);
		Assert.True(challengeMenu.dailyTaskGrid.transform.GetChild(3).Find("Tick").gameObject.activeSelf);
		Assert.Equal("[FFFFFF]F [121848]I [121848]S [FFFFFF]H ", challengeMenu.dailyTaskGrid.transform.GetChild(5).Find("Letters/LettersLabel").GetComponent<UILabel>().text);
		Assert.Equal("Time left: 6 hours", challengeMenu.dailyChallengeTimeLeftLabel.text);
		Assert.Equal("Time left: 6 days", challengeMenu.weeklyChallengeTimeLeftLabel.text);
		Assert.Equal(coins + distanceReward + 100, main.localPlayer.coins);
	}
}
