// Stand-in for the AdColony plug-in: a rewarded video is available once configured and plays to its end on the next frame.
using System;
using UnityEngine;

public class AdColony
{
	public static Action OnVideoStarted;
	public static Action<bool> OnVideoFinished;
	public static Action<bool, string, int> OnV4VCResult;
	static bool configured;

	public static void Configure(string appVersion, string appId, string zoneId)
	{
		configured = true;
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return configured;
	}

	public static bool IsV4VCAvailable(string zoneId)
	{
		return configured;
	}

	public static int GetV4VCAmount()
	{
		return 0;
	}

	public static void ShowV4VC(bool popupResult)
	{
		Debug.Log("AdColony: rewarded video played");
		SdkRunner.Later(PlayedToEnd);
	}

	static void PlayedToEnd()
	{
		if (OnVideoStarted != null)
			OnVideoStarted();
		if (OnVideoFinished != null)
			OnVideoFinished(true);
		if (OnV4VCResult != null)
			OnV4VCResult(true, string.Empty, GetV4VCAmount());
	}
}
