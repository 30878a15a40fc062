/*
 * Redeems a promo code typed by the player. Codes already stored locally as claimed are rejected
 * at once; otherwise the code is posted with a random nonce, trying the second address only if the
 * first request errors. A reply counts only if it echoes the nonce; its item id is then looked up,
 * granted, recorded as used and saved. Each rejection shows the same "already claimed or expired"
 * alert, and failure of both requests shows a connection error.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using UnityEngine;

public class ClaimPromocodeButton : MenuElement
{
	private enum ClientVersion
	{
		NO_DUPLICATE_CODE_CHECK = 0,
		LATEST = 1
	}

	public UIInput promocodeInput;

	private void OnClick()
	{
		string promocode = promocodeInput.text;
		if (string.IsNullOrEmpty(promocode))
		{
			return;
		}
		// Uppercasing makes both the local claimed-code check and the stored code independent of
		// case.
		promocode = promocode.ToUpper();

		if (IsCodeClaimed(promocode))
		{
			ShowDefaultErrorConfirmationAlert();

			promocodeInput.text = string.Empty;
		}
		else
		{
			// Runs on MainController so the request continues even if this button's object is
			// deactivated.
			MainController.instance.StartCoroutine(Claim(promocode));

			promocodeInput.text = string.Empty;
		}
	}

	private bool IsCodeClaimed(string promocode)
	{
		SingleUseCodesItem singleUseCodesItem = GiftManager.instance.GetSingleUseCodesItem(170001);
		return singleUseCodesItem.IsCodeClaimed(promocode);
	}

	private IEnumerator Claim(string promocode)
	{
		uiController.ShowLoadingOverlay();

		WWWForm form = new WWWForm();
		form.AddField("version", (int)ClientVersion.LATEST);
		form.AddField("code", promocode);
		string nonce = CreateNonce().ToString();
		form.AddField("nonce", nonce);

		string[] urls = new string[2] {
			"https://bradevio-promo.example/claim",
			"https://bradevio-promo-proxy.example/claim"
		};
		bool success = false;
		// Stops at the first request without an error; a reply rejected after that still counts as
		// success and is not retried on the next address.
		foreach (string url in urls)
		{
			WWW www = new WWW(url, form);
			yield return www;

			if (string.IsNullOrEmpty(www.error))
			{
				ParseResponse(promocode, www.text, nonce);
				success = true;
				www.Dispose();
				break;
			}
			www.Dispose();
		}

		if (!success)
		{
			ShowConnectionErrorAlert();
		}

		uiController.HideLoadingOverlay();
	}

	private static int CreateNonce()
	{
		byte[] bytes = new byte[4];
		RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
		rng.GetBytes(bytes);
		// The modulo keeps the nonce in 0 to int.MaxValue - 1, never negative; e.g. 4294967295 %
		// 2147483647 = 1.
		return (int)(BitConverter.ToUInt32(bytes, 0) % int.MaxValue);
	}

	private void ParseResponse(string promocode, string response, string nonce)
	{
		// A reply of "0" is the server's rejection.
		if (response == "0")
		{
			ShowDefaultErrorConfirmationAlert();
			return;
		}

		// Expected reply: nonce, item id, then a third field passed to NotifyPromoCodeClaimed;
		// e.g. "123,50,x" with nonce "123" grants item 50.
		string[] responses = response.Split(new char[] { ',' });

		if (responses[0] != nonce)
		{
			ShowDefaultErrorConfirmationAlert();
			return;
		}

		int itemId;
		if (int.TryParse(responses[1], out itemId))
		{
			ItemDescription itemDescription = DescriptionDatabase.FindDescription<ItemDescription>(itemId);
			if (itemDescription != null)
			{ 
				AddItem(itemDescription);
				// Recorded before saving so the saved game already lists the code as claimed.
				StoreUsage(promocode);
				MainController.instance.SaveGame();

				Menus.instance.purchaseFinishedMenu.Show(itemDescription);

				GameEventManager.instance.NotifyPromoCodeClaimed(itemDescription, responses[2]);
			}
			else
			{
				ShowDefaultErrorConfirmationAlert();
			}
		}
		else
		{
			ShowDefaultErrorConfirmationAlert();
		}
	}

	private void AddItem(ItemDescription itemDescription)
	{
		// When TryConsume returns true the item is applied directly and nothing is added;
		// otherwise a new item instance goes into the inventory.
		if (!itemDescription.TryConsume(MainController.instance.localPlayer, new EarnEventSource(EarnEventSourceType.PromoCode)))
		{
			Item.BaseItem item = itemDescription.CreateItem();
			MainController.instance.localPlayer.AddItem(item);
		}
	}

	private void StoreUsage(string code)
	{
		SingleUseCodesItem singleUseCodesItem = GiftManager.instance.GetSingleUseCodesItem(170001);
		singleUseCodesItem.AddCode(code);
	}

	private void ShowConnectionErrorAlert()
	{
		Menus.instance.infoAlert.Show(Utils.LocalizationUtils.Get("ConnectionFailedPleaseTryAgainLater"), Utils.LocalizationUtils.Get("OK"));
	}

	private void ShowDefaultErrorConfirmationAlert()
	{
		Menus.instance.infoAlert.Show(Utils.LocalizationUtils.Get("CodeAlreadyClaimedOrExpired"), Utils.LocalizationUtils.Get("OK"));
	}
}
