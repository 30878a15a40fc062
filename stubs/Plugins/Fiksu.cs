// Stand-in for the Fiksu plug-in: purchase events are logged.
using UnityEngine;

public class Fiksu : MonoBehaviour
{
	public static void UploadPurchaseEvent(string username, float price, string currency)
	{
		Debug.Log("Fiksu purchase: " + price + " " + currency);
	}
}
