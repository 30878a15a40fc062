// Stand-in for Prime31 Vungle (Android): a video is always available and plays to its end on the next frame.
using System;
using UnityEngine;

public class VungleAndroid
{
	static bool initialized;

	public static void init(string appId)
	{
		initialized = true;
	}

	public static bool isVideoAvailable()
	{
		return initialized;
	}

	public static void playAd(bool incentivized, string user)
	{
		Debug.Log("VungleAndroid: video played" + (incentivized ? " (incentivized)" : ""));
		SdkRunner.Later(VungleAndroidManager.playedToEnd);
	}

	public static void onPause()
	{
	}

	public static void onResume()
	{
	}
}

public class VungleAndroidManager
{
	public static event Action onAdStartEvent;
	public static event Action<double, double> onVideoViewEvent;
	public static event Action onAdEndEvent;

	internal static void playedToEnd()
	{
		if (onAdStartEvent != null)
			onAdStartEvent();
		if (onVideoViewEvent != null)
			onVideoViewEvent(30.0, 30.0);
		if (onAdEndEvent != null)
			onAdEndEvent();
	}
}
