// Stand-in for Prime31 Amazon In-App Purchasing: an unpaid store that answers with the prices in its listing; purchases fail unless purchasesSucceed is set.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AmazonItem
{
	public string sku;
	public string title;
	public string description;
	public string price;
}

public class AmazonReceipt
{
	public string sku;
}

public class AmazonIAP
{
	public static bool purchasesSucceed;
	// What the store sells each SKU for, in US cents; a SKU that is not listed is left out of the store's answers.
	public static Dictionary<string, int> listing = new Dictionary<string, int>();
	internal static List<AmazonReceipt> receipts = new List<AmazonReceipt>();

	public static void initiateItemDataRequest(string[] skus)
	{
		List<AmazonItem> items = new List<AmazonItem>();
		foreach (string sku in skus)
		{
			int cents;
			if (!listing.TryGetValue(sku, out cents))
			{
				continue;
			}
			AmazonItem item = new AmazonItem();
			item.sku = sku;
			item.title = sku;
			item.description = sku;
			item.price = "$" + (cents / 100m).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			items.Add(item);
		}
		AmazonIAPManager.itemDataRequestFinished(items);
	}

	public static void initiatePurchaseRequest(string sku)
	{
		Debug.Log("AmazonIAP.initiatePurchaseRequest: " + sku + (purchasesSucceed ? " (paid)" : " (unpaid)"));
		if (!purchasesSucceed)
		{
			AmazonIAPManager.purchaseFailed("FAILED");
			return;
		}
		AmazonReceipt receipt = new AmazonReceipt();
		receipt.sku = sku;
		receipts.Add(receipt);
		AmazonIAPManager.purchaseSuccessful(receipt);
	}
}

public class AmazonIAPManager : MonoBehaviour
{
	public static event Action<bool> onSdkAvailableEvent;
	public static event Action<string> onGetUserIdResponseEvent;
	public static event Action<List<string>, List<AmazonItem>> itemDataRequestFinishedEvent;
	public static event Action itemDataRequestFailedEvent;
	public static event Action<AmazonReceipt> purchaseSuccessfulEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<List<string>, List<AmazonReceipt>> purchaseUpdatesRequestSuccessfulEvent;
	public static event Action purchaseUpdatesRequestFailedEvent;

	void Start()
	{
		if (onSdkAvailableEvent != null)
			onSdkAvailableEvent(true);
		if (purchaseUpdatesRequestSuccessfulEvent != null)
			purchaseUpdatesRequestSuccessfulEvent(new List<string>(), new List<AmazonReceipt>(AmazonIAP.receipts));
	}

	internal static void itemDataRequestFinished(List<AmazonItem> items)
	{
		if (itemDataRequestFinishedEvent != null)
			itemDataRequestFinishedEvent(new List<string>(), items);
	}

	internal static void purchaseSuccessful(AmazonReceipt receipt)
	{
		if (purchaseSuccessfulEvent != null)
			purchaseSuccessfulEvent(receipt);
	}

	internal static void purchaseFailed(string reason)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(reason);
	}
}
