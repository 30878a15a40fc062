// Stand-in for Prime31 Chartboost (Android) and the Chartboost SDK's CBLocation: ads cache at once and finish on the next frame.
using System;
using UnityEngine;

public enum CBLocation
{
	CBLocationDefault
}

public class ChartboostAndroid
{
	static bool moreAppsCached;

	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession)
	{
	}

	public static void setImpressionsUseActivities(bool useActivities)
	{
	}

	public static void cacheInterstitial(CBLocation location)
	{
		ChartboostAndroidManager.didCacheInterstitial(location);
	}

	public static void showInterstitial(CBLocation location)
	{
		Debug.Log("ChartboostAndroid: interstitial shown at " + location);
		SdkRunner.Later(delegate { ChartboostAndroidManager.didFinishInterstitial(location.ToString()); });
	}

	public static void cacheMoreApps()
	{
		moreAppsCached = true;
	}

	public static bool hasCachedMoreApps()
	{
		return moreAppsCached;
	}

	public static void showMoreApps()
	{
		Debug.Log("ChartboostAndroid: more apps shown");
		SdkRunner.Later(delegate { ChartboostAndroidManager.didFinishMoreApps("close"); });
	}
}

public class ChartboostAndroidManager
{
	public static event Action<CBLocation> didCacheInterstitialEvent;
	public static event Action<CBLocation> didFailToCacheInterstitialEvent;
	public static event Action<string> didFinishInterstitialEvent;
	public static event Action didFailToCacheMoreAppsEvent;
	public static event Action<string> didFinishMoreAppsEvent;

	internal static void didCacheInterstitial(CBLocation location)
	{
		if (didCacheInterstitialEvent != null)
			didCacheInterstitialEvent(location);
	}

	internal static void didFinishInterstitial(string location)
	{
		if (didFinishInterstitialEvent != null)
			didFinishInterstitialEvent(location);
	}

	internal static void didFinishMoreApps(string reason)
	{
		if (didFinishMoreAppsEvent != null)
			didFinishMoreAppsEvent(reason);
	}
}
