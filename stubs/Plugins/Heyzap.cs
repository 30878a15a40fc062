// Stand-in for the Heyzap plug-in: ads fetch at once and finish on the next frame; incentivized ads complete.
using UnityEngine;

public class HeyzapAds
{
	public delegate void AdDisplayListener(string state, string tag);

	public const int FLAG_NO_OPTIONS = 0;
	public const int FLAG_DISABLE_AUTOMATIC_FETCHING = 1;

	public static void start(string publisherKey, int flags)
	{
		Debug.Log("HeyzapAds.start: " + publisherKey);
	}
}

internal class HZAdSlot
{
	public HeyzapAds.AdDisplayListener listener;
	public bool available;
	string[] showStates;

	public HZAdSlot(params string[] showStates)
	{
		this.showStates = showStates;
	}

	void Notify(string state, string tag)
	{
		if (listener != null)
			listener(state, tag);
	}

	public void Fetch(string tag)
	{
		available = true;
		Notify("available", tag);
	}

	public void Show(string tag)
	{
		available = false;
		Debug.Log("Heyzap: ad shown (" + tag + ")");
		SdkRunner.Later(delegate
		{
			foreach (string state in showStates)
			{
				Notify(state, tag);
			}
		});
	}
}

public class HZInterstitialAd
{
	static HZAdSlot slot = new HZAdSlot("show", "hide");

	public static void setDisplayListener(HeyzapAds.AdDisplayListener listener)
	{
		slot.listener = listener;
	}

	public static void fetch(string tag)
	{
		slot.Fetch(tag);
	}

	public static bool isAvailable(string tag)
	{
		return slot.available;
	}

	public static void show(string tag)
	{
		slot.Show(tag);
	}
}

public class HZIncentivizedAd
{
	static HZAdSlot slot = new HZAdSlot("show", "incentivized_result_complete", "hide");

	public static void setDisplayListener(HeyzapAds.AdDisplayListener listener)
	{
		slot.listener = listener;
	}

	public static void fetch(string tag)
	{
		slot.Fetch(tag);
	}

	public static bool isAvailable(string tag)
	{
		return slot.available;
	}

	public static void show(string tag)
	{
		slot.Show(tag);
	}
}
