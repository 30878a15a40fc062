using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void TheGameBootsIntoMainWithANewPlayer()
	{
		MainController main = Boot();
		Assert.NotNull(BradevioMainController.instance);
		Assert.Equal(1000, main.localPlayer.coins);
		Assert.Equal(1, Prefs.GetInt("GameLaunchCount", 0));
	}
}
