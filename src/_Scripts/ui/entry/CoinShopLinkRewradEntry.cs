/*
 * Grants a one-time coin reward when this entry is clicked, and remembers the grant under a per-id
 * preference key so the entry hides itself once claimed. A click records the key, adds coins to
 * the local player, sets a flag and opens the configured page. When the app resumes from pause
 * with that flag set, it shows a thank-you alert, hides the entry and repositions the owning grid.
 */
using UnityEngine;

public class CoinShopLinkRewradEntry: MonoBehaviour {

	public string id = "superpenguinsfacebook";

	public string link = "http://www.facebook.com/SuperPenguins";

	public int coinReward = 1000;

	public UILabel coinLabel;

	private Grid grid;

	private bool displayCoinRewarded;
	
	private void Awake() {
		grid = Utils.GameObjectUtils.FindComponentInSelfAndParent<Grid>(gameObject);
		coinLabel.text = coinReward.ToString();
	}
	
	private void OnEnable() {
		RefreshVisibility();
	}

	private void RefreshVisibility() 	{
		if (Prefs.GetBool(GetPrefKey()))
			gameObject.SetActive(false);
	}

	private string GetPrefKey() {
		// The key is "coinshop" followed by the id, so two entries with the same id share one
		// claim.
		return "coinshop" + id;
	}
	
	private void OnClick() {
		// The preference is written before coins are added, so a click after the claim grants
		// nothing.
		if (!Prefs.GetBool(GetPrefKey())) {
			Prefs.SetValue(GetPrefKey(), true);
			MainController.instance.localPlayer.coins += coinReward;
			displayCoinRewarded = true;
			MainController.instance.platform.ShowWebPage(link);
		}
	}

	private void OnApplicationPause(bool pause) {
		if (!pause && displayCoinRewarded) {
			// User is opening the link in WebBrowser instead, need to show the coin rewarded prompt manually instead of the webview
			displayCoinRewarded = false;
			Utils.LocalizationUtils.SetReplacementText("coins", coinReward.ToString());
			MainController.instance.platform.ShowNativeAlert(Utils.LocalizationUtils.Get("ThankYou"), Utils.LocalizationUtils.Get("CoinsHaveBeenAdded"), new string[] {Utils.LocalizationUtils.Get("OK")});

			RefreshVisibility();
			// Hiding this entry leaves a gap, and Reposition lays out the remaining siblings
			// without it.
			grid.Reposition();
		}
	}
}
