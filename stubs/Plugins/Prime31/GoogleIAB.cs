// Stand-in for Prime31 Google In-App Billing (Android): an unpaid store that answers with the prices in its listing; purchases fail unless purchasesSucceed is set.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
	public string orderId;
	public string originalJson;
	public string signature;
}

public class GoogleSkuInfo
{
	public string productId;
	public string title;
	public string description;
	public string price;
	public string priceAmountMicros;
	public string priceCurrencyCode;
}

public class GoogleIAB
{
	public static bool purchasesSucceed;
	// What the store sells each SKU for, in US cents; a SKU that is not listed is left out of the store's answers.
	public static Dictionary<string, int> listing = new Dictionary<string, int>();
	static List<GooglePurchase> owned = new List<GooglePurchase>();
	static int orders;

	public static void init(string publicKey)
	{
		GoogleIABManager.billingSupported();
	}

	public static void setAutoVerifySignatures(bool shouldVerify)
	{
	}

	public static void queryInventory(string[] skus)
	{
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		foreach (string sku in skus)
		{
			int cents;
			if (!listing.TryGetValue(sku, out cents))
			{
				continue;
			}
			GoogleSkuInfo info = new GoogleSkuInfo();
			info.productId = sku;
			info.title = sku;
			info.description = sku;
			info.price = "$" + (cents / 100m).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			info.priceAmountMicros = (cents * 10000L).ToString();
			info.priceCurrencyCode = "USD";
			infos.Add(info);
		}
		GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(owned), infos);
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB.purchaseProduct: " + sku + (purchasesSucceed ? " (paid)" : " (unpaid)"));
		if (!purchasesSucceed)
		{
			GoogleIABManager.purchaseFailed("purchase not completed");
			return;
		}
		GooglePurchase purchase = new GooglePurchase();
		purchase.productId = sku;
		purchase.orderId = "order." + (++orders);
		purchase.originalJson = "{\"orderId\":\"" + purchase.orderId + "\",\"productId\":\"" + sku + "\"}";
		purchase.signature = string.Empty;
		owned.Add(purchase);
		GoogleIABManager.purchaseSucceeded(purchase);
	}

	public static void consumeProduct(string sku)
	{
		foreach (GooglePurchase purchase in owned)
		{
			if (purchase.productId == sku)
			{
				owned.Remove(purchase);
				GoogleIABManager.consumePurchaseSucceeded(purchase);
				return;
			}
		}
		GoogleIABManager.consumePurchaseFailed("item not owned: " + sku);
	}

	public static void consumeProducts(string[] skus)
	{
		foreach (string sku in skus)
		{
			consumeProduct(sku);
		}
	}
}

public class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void billingSupported()
	{
		if (billingSupportedEvent != null)
			billingSupportedEvent();
	}

	internal static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(purchases, skus);
	}

	internal static void purchaseSucceeded(GooglePurchase purchase)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(purchase);
	}

	internal static void purchaseFailed(string error)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(error);
	}

	internal static void consumePurchaseSucceeded(GooglePurchase purchase)
	{
		if (consumePurchaseSucceededEvent != null)
			consumePurchaseSucceededEvent(purchase);
	}

	internal static void consumePurchaseFailed(string error)
	{
		if (consumePurchaseFailedEvent != null)
			consumePurchaseFailedEvent(error);
	}
}
