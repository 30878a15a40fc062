/*
 * Bridges purchases to an Android store plugin, reached through the current Unity activity over
 * JNI. A single instance survives scene loads; on store builds Start fills a table mapping game
 * item ids to store product ids and opens the Java bridge. TStore_Buy records the requested item
 * and asks the plugin for payment, and the public string-taking methods take the plugin's results
 * and codes. The Check flag splits CommandComplete: while it is false, a result is treated as the
 * coin doubler history query that CheckDoubleCoin sends, and after that every result settles a
 * normal purchase.
 */
using System.Collections.Generic;
using UnityEngine;

public class TStoreIAPItem
{
	public string InAppID;
	public string Name;
	public int Amount;
	public string Value;
}

public class TStoreIAPManager : MonoBehaviour
{
	AndroidJavaObject AndroidPlugin;
	AndroidJavaObject AndroidPlugin2;
	/// <summary>
	/// Static handle to the surviving instance; TStore_Buy also uses it to look up items.
	/// </summary>
	public static TStoreIAPManager instance = null;

	Dictionary<string, TStoreIAPItem> TStoreItem = new Dictionary<string, TStoreIAPItem>();
	/// <summary>
	/// item, iapDescription and productID hold the purchase in progress and are cleared in
	/// CommandComplete.
	/// </summary>
	TStoreIAPItem item = new TStoreIAPItem();

	IAPDescription iapDescription = new IAPDescription();

	string productID;

	bool Check = false;
	public void Awake()
	{
		// A second copy destroys its whole GameObject at once and leaves the first one as
		// instance.
		if (TStoreIAPManager.instance != null)
		{
			DestroyImmediate (this.gameObject);
			return;
		}
		
		DontDestroyOnLoad(gameObject);
		TStoreIAPManager.instance = this;
	}

	// Use this for initialization
	void Start()
	{
		// On other builds TStoreItem stays empty, and AndroidPlugin stays null until TStore_Buy or
		// CheckDoubleCoin calls Initiate.
		if(MainController.instance.Get_TStoreVersion())
		{
			SetData ();
			// JNI calls need the current thread attached to the Java VM.
			AndroidJNI.AttachCurrentThread();
			Initiate();
		}
	}

	/// <summary>
	/// Keys are item ids as strings, matched against IAPDescription.id in TStore_Buy; Add throws on
	/// a duplicate key, so this must run only once.
	/// </summary>
	private void SetData()
	{
		TStoreIAPItem star = new TStoreIAPItem();
		star.InAppID = "0910014826";
		star.Name = "스타터 팩";
		star.Amount = 0;
		star.Value = "\\3,300";
		TStoreItem.Add ("150108",star);

		TStoreIAPItem doubleCoin = new TStoreIAPItem();
		doubleCoin.InAppID = "0910014825";
		doubleCoin.Name = "더블 코인";
		doubleCoin.Amount = 0;
		doubleCoin.Value = "\\5,500";
		TStoreItem.Add ("150107",doubleCoin);

		TStoreIAPItem _1100 = new TStoreIAPItem();
		_1100.InAppID = "0910014820";
		_1100.Name = "1100젬";
		_1100.Amount = 1100;
		_1100.Value = "\\55,000";
		TStoreItem.Add ("150105",_1100);

		TStoreIAPItem _430 = new TStoreIAPItem();
		_430.InAppID = "0910014823";
		_430.Name = "430젬";
		_430.Amount = 430;
		_430.Value = "\\22,000";
		TStoreItem.Add ("150104",_430);

		TStoreIAPItem _210 = new TStoreIAPItem();
		_210.InAppID = "0910014821";
		_210.Name = "210젬";
		_210.Amount = 210;
		_210.Value = "\\11,000";
		TStoreItem.Add ("150103",_210);

		TStoreIAPItem _90 = new TStoreIAPItem();
		_90.InAppID = "0910014824";
		_90.Name = "90젬";
		_90.Amount = 90;
		_90.Value = "\\5,500";
		TStoreItem.Add ("150102",_90);

		TStoreIAPItem _35 = new TStoreIAPItem();
		_35.InAppID = "0910014822";
		_35.Name = "35젬";
		_35.Amount = 35;
		_35.Value = "\\2,200";
		TStoreItem.Add ("150101",_35);
	}

	public TStoreIAPItem Get_TStoreItem(string key)
	{
		// Returns the stored entry for the key, or null when the key is absent.
		if(TStoreItem.ContainsKey(key))
		{
			TStoreIAPItem valueItem = new TStoreIAPItem();
			TStoreItem.TryGetValue(key,out valueItem);
			return valueItem;
		}

		return null;
	}

	void Destroy()
	{
		if(AndroidPlugin != null)
		{
			AndroidPlugin.Dispose();
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
	// 자바 객체 만들기
	int Initiate()
	{
		// Keeps the current activity as the plugin object; returns 0 on success and -1 when no
		// activity is available.
		AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		if(UnityPlayer != null)
		{
			AndroidPlugin = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			UnityPlayer.Dispose();

			if(AndroidPlugin == null)
			{
				return -1;
			}
			
			return 0;
		}
		else
		{
			return -1;
		}
	}

	public void CommandComplete(string strParam)
	{
		if(Check)
		{
			// Only the last code received through Receive_Code decides; it must be non-empty and
			// equal the success constant.
			if(CommandCode != string.Empty && CommandCode == CommandCode_Success)
			{
				IAPManager.instance.TStorePurchaseSuccessful (iapDescription);
			}
			else
			{
				Menus.instance.infoAlert.Show(Utils.LocalizationUtils.Get("InAppPurchaseError"), Utils.LocalizationUtils.Get("OK"));
			}

			// The per-purchase state is cleared whatever the outcome.
			productID = string.Empty;
			item = null;
			iapDescription = null;
		}
		else
		{
			Check = true;
			// Both the command code and the status code must match their success values before the
			// description with reward item 60015 is granted.
			if(CommandCode != string.Empty && CommandCode == CommandCode_Success && CommandStatusCode != string.Empty && CommandStatusCode == CommandStatusCode_Success)
			{
				IAPDescription coinDoubler = IAPManager.purchaseManager.FindIAPDescriptionWithRewardItem(60015);
				if(coinDoubler != null)
				{
					IAPManager.instance.TStoreCoinDoublerSuccess(coinDoubler);
				}
			}
		}
	}


	// 구매 성공
	public void PurchaseComplete(string strParam)
	{
		// After payment succeeds, the purchase history for the same product is requested, and its
		// answer arrives in CommandComplete.
		CallCommandRequest (productID);
	}
	
	// 구매 실패
	public void Purchasefail(string strParam)
	{
		Menus.instance.infoAlert.Show(Utils.LocalizationUtils.Get("InAppPurchaseError"), Utils.LocalizationUtils.Get("OK"));
	}

	private string CommandCode = string.Empty;
	private string CommandStatusCode = string.Empty;

	private const string CommandCode_Success = "0000";
	private const string CommandStatusCode_Success = "PH00";

	// 상품 코드 구매
	private int CallPaymentRequest(string PID)
	{
		if(AndroidPlugin != null)
		{
			// Returns the plugin's int result, or 0 when there is no plugin object.
			int result = AndroidPlugin.Call<int>("PaymentRequest", "YOUR_TSTORE_APP_ID", PID);
			return result;
		}
		else
		{
			return 0;
		}
	}
	
	// 상품 코드의 최근 구매 내역 가져옴
	private int CallCommandRequest(string PID)
	{
		int result = 0;
		if(AndroidPlugin != null)
		{
			result = AndroidPlugin.Call<int>("CommandRequest", "YOUR_TSTORE_APP_ID", PID,"request_purchase_history", 0);
		}
		
		return result;
	}

	// 코인 2배 구매 했는지 확인
	public void CheckDoubleCoin()
	{
		// Runs only while Check is false and the player lacks item 60015, so it stops once the
		// first CommandComplete sets Check.
		if(!Check && MainController.instance.localPlayer.FindItem(60015) == null)
		{
			const string PID = "0910014825";
			AndroidJNI.AttachCurrentThread();
			int Result = Initiate();
			const string FID = "request_purchase_history";
			if(Result != -1 && AndroidPlugin != null)
			{
				int Result2 = AndroidPlugin.Call<int>("CommandRequest", "YOUR_TSTORE_APP_ID", PID, FID , 0);
			}
		}
	}

	public void Receive_Code(string code)
	{
		CommandCode = code;
	}

	public void Receive_StatusCode(string code)
	{
		CommandStatusCode = code;
	}

	//원스토어를 위한 구매
	public void TStore_Buy(IAPDescription _item)
	{
		AndroidJNI.AttachCurrentThread();
		int Result = Initiate();

		// When the bridge cannot be opened, the overlay is hidden and an error is shown without
		// recording any purchase state.
		if(Result == -1)
		{
			UIController.instance.HideLoadingOverlay();
			Menus.instance.infoAlert.Show(Utils.LocalizationUtils.Get("InAppPurchaseError"), Utils.LocalizationUtils.Get("OK"));
		}
		else
		{
			iapDescription = _item;
			// The item id as a string selects the table entry whose InAppID is sent for payment.
			item = instance.Get_TStoreItem(_item.id.ToString());
			productID = item.InAppID;
			int reDataNo = CallPaymentRequest(productID);

			// The overlay is hidden as soon as the request is sent; the outcome arrives later
			// through the plugin's results.
			UIController.instance.HideLoadingOverlay();
		}
	}
}
