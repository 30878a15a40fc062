// Stand-in for the Mocoga offer-wall plug-in: the offer wall is logged; reward results are read as JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class MocogaUnityPlugin
{
	public static void InitAppID(string appId, string appKey)
	{
		Debug.Log("MocogaUnityPlugin.InitAppID: " + appId);
	}

	public static void RegisterCallbackHandler(string gameObjectName)
	{
	}

	public static void ShowOfferConWithOptions(int x, int y, int align, int margin, int size)
	{
		Debug.Log("MocogaUnityPlugin: offer icon shown");
	}

	public static void HideOfferCon()
	{
		Debug.Log("MocogaUnityPlugin: offer icon hidden");
	}

	public static Dictionary<string, string> ConvertRewardResult(string result)
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		Hashtable table = MiniJSON.jsonDecode(result) as Hashtable;
		if (table != null)
		{
			foreach (DictionaryEntry entry in table)
			{
				values[(string)entry.Key] = Convert.ToString(entry.Value, CultureInfo.InvariantCulture);
			}
		}
		return values;
	}

	public static void DidGiveReward(string transactionId)
	{
		Debug.Log("MocogaUnityPlugin.DidGiveReward: " + transactionId);
	}
}
