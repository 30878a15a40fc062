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

	[Fact]
	public void AReloadKeepsTheOneAdProviderManagerAndLogsNoException()
	{
		Boot();
		AdProviderManager adProviderManager = AdProviderManager.instance;
		Reload();
		Assert.Same(adProviderManager, AdProviderManager.instance);
		Assert.Single(Object.FindObjectsOfType(typeof(AdProviderManager)));
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void TheInterstitialPreloadedAtStartIsShownWhenAskedForAgainWithShowAfterPreload()
	{
		Boot();
		Assert.True(InterstitialAdManager.IsReadyToShow());
		Assert.DoesNotContain("interstitial shown", log.ToString());
		InterstitialAdManager.PreloadInterstitialAd(10001, true);
		Assert.Contains("interstitial shown", log.ToString());
	}
}
