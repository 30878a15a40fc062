// Stand-in for Prime31 Etcetera (Android): dialogs, web views, review prompts and notifications are logged.
using UnityEngine;

public class EtceteraAndroid
{
	static int lastNotificationId;

	public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isAmazonAppStore)
	{
		Debug.Log("EtceteraAndroid.askForReview: " + title + " - " + message);
	}

	public static void saveImageToGallery(string pathToPhoto, string title)
	{
		Debug.Log("EtceteraAndroid.saveImageToGallery: " + pathToPhoto);
	}

	public static void scaleImageAtPath(string pathToImage, float scale)
	{
		Debug.Log("EtceteraAndroid.scaleImageAtPath: " + pathToImage + " x" + scale);
	}

	public static void showWebView(string url)
	{
		Debug.Log("EtceteraAndroid.showWebView: " + url);
	}

	public static void showProgressDialog(string title, string message)
	{
		Debug.Log("EtceteraAndroid.showProgressDialog: " + message);
	}

	public static void hideProgressDialog()
	{
		Debug.Log("EtceteraAndroid.hideProgressDialog");
	}

	public static void showAlert(string title, string message, string positiveButton)
	{
		showAlert(title, message, positiveButton, null);
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Debug.Log("EtceteraAndroid.showAlert: " + title + " - " + message + " [" + positiveButton + (negativeButton != null ? "|" + negativeButton : "") + "]");
	}

	public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData)
	{
		lastNotificationId++;
		Debug.Log("EtceteraAndroid.scheduleNotification #" + lastNotificationId + " in " + secondsFromNow + "s: " + subtitle);
		return lastNotificationId;
	}

	public static void cancelAllNotifications()
	{
		Debug.Log("EtceteraAndroid.cancelAllNotifications");
	}
}
