// Stand-in for Prime31 WinPhoneEssentials and the ClientcoreWP8 device services (Windows Phone 8): store pages and alerts are logged.
using System;
using System.Globalization;
using UnityEngine;

namespace Prime31.WinPhoneEssentials
{
	public class Sharing
	{
		public static void showMarketplaceReviewPage()
		{
			Debug.Log("Sharing.showMarketplaceReviewPage");
		}

		public static void showMarketplaceDetailPage(string appId)
		{
			Debug.Log("Sharing.showMarketplaceDetailPage: " + appId);
		}
	}
}

namespace ClientcoreWP8
{
	public class DeviceService
	{
		public static void ShowAlert(string title, string message)
		{
			Debug.Log("DeviceService.ShowAlert: " + title + " - " + message);
		}

		public static string GetCurrentLanguage()
		{
			return CultureInfo.CurrentUICulture.Name;
		}

		public static long GetApplicationMemoryUsageLimit()
		{
			return GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;
		}
	}

	public class NotificationService
	{
		public static void ResetBadgeCounter()
		{
		}
	}
}
