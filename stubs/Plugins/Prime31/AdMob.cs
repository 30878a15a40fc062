// Stand-in for Prime31 AdMob (Android): an interstitial loads at once and is dismissed on the next frame.
using System;
using UnityEngine;

public class AdMobAndroid
{
	static bool ready;

	public static void requestInterstital(string interstitialUnitId)
	{
		ready = true;
		AdMobAndroidManager.interstitialReceivedAd();
	}

	public static bool isInterstitalReady()
	{
		return ready;
	}

	public static void displayInterstital()
	{
		ready = false;
		Debug.Log("AdMobAndroid: interstitial shown");
		SdkRunner.Later(AdMobAndroidManager.interstitialDismissingScreen);
	}
}

public class AdMobAndroidManager
{
	public static event Action interstitialReceivedAdEvent;
	public static event Action<string> interstitialFailedToReceiveAdEvent;
	public static event Action interstitialDismissingScreenEvent;

	internal static void interstitialReceivedAd()
	{
		if (interstitialReceivedAdEvent != null)
			interstitialReceivedAdEvent();
	}

	internal static void interstitialDismissingScreen()
	{
		if (interstitialDismissingScreenEvent != null)
			interstitialDismissingScreenEvent();
	}
}
