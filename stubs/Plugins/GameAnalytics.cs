// Stand-in for GameAnalytics (GA.API): design and business events are logged.
using UnityEngine;

public class GA
{
	public static GA_API API = new GA_API();
}

public class GA_API
{
	public GA_Design Design = new GA_Design();
	public GA_Business Business = new GA_Business();
}

public class GA_Design
{
	public void NewEvent(string eventName)
	{
		Debug.Log("GA design event: " + eventName);
	}
}

public class GA_Business
{
	public void NewEvent(string eventName, string currency, int amount)
	{
		Debug.Log("GA business event: " + eventName + " " + amount + " " + currency);
	}
}
