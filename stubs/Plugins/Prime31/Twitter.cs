// Stand-in for Prime31 Social Networking, Twitter (Android): a local user logs in; posts are logged.
using System;
using UnityEngine;

public class TwitterAndroid
{
	static bool loggedIn;

	public static void init(string consumerKey, string consumerSecret)
	{
	}

	public static bool isLoggedIn()
	{
		return loggedIn;
	}

	public static void showLoginDialog()
	{
		loggedIn = true;
		TwitterManager.loginSucceeded("Player");
	}

	public static void postStatusUpdate(string status)
	{
		Debug.Log("TwitterAndroid.postStatusUpdate: " + status);
	}

	public static void postStatusUpdate(string status, byte[] image)
	{
		Debug.Log("TwitterAndroid.postStatusUpdate: " + status + " (image " + image.Length + " bytes)");
	}
}

public class TwitterManager
{
	public static event Action<string> loginSucceededEvent;
	public static event Action<string> loginFailedEvent;

	internal static void loginSucceeded(string screenName)
	{
		if (loginSucceededEvent != null)
			loginSucceededEvent(screenName);
	}
}
