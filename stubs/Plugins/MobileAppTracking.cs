// Stand-in for the MobileAppTracking plug-in (MATBinding, MATItem): tracking calls are logged.
using UnityEngine;

public class MATItem
{
	public string name;
	public double unitPrice;
	public int quantity;
	public double revenue;
}

public class MATBinding
{
	public static void Init(string advertiserId, string conversionKey)
	{
		Debug.Log("MATBinding.Init: " + advertiserId);
	}

	public static void SetAppAdTracking(bool enable)
	{
	}

	public static void SetPackageName(string packageName)
	{
	}

	public static void MeasureSession()
	{
		Debug.Log("MATBinding.MeasureSession");
	}

	public static void MeasureActionWithRevenue(string action, double revenue, string currencyCode, string refId)
	{
		Debug.Log("MATBinding.MeasureAction: " + action + " " + revenue + " " + currencyCode);
	}

	public static void MeasureActionWithEventItems(string action, MATItem[] items, int eventItemCount, string refId, double revenue, string currencyCode, int transactionState, string receipt, string receiptSignature)
	{
		Debug.Log("MATBinding.MeasureAction: " + action + " " + items[0].name + " " + items[0].revenue + " " + currencyCode);
	}
}
