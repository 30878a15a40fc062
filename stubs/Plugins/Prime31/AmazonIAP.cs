// Stand-in for Prime31 Amazon In-App Purchasing: an unpaid store; purchases fail unless purchasesSucceed is set.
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
	internal static List<AmazonReceipt> receipts = new List<AmazonReceipt>();

	public static void initiateItemDataRequest(string[] skus)
	{
		List<AmazonItem> items = new List<AmazonItem>();
		foreach (string sku in skus)
		{
			AmazonItem item = new AmazonItem();
			item.sku = sku;
			item.title = sku;
			item.description = sku;
			item.price = "$0.99";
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
