/*
 * Shop row for a coin pack. SetCoinPackDescription fills in the amount, the optional description,
 * the price, the icon and the background. A click opens the purchase confirmation when the player
 * can afford the pack, and otherwise goes to the cost's first not-enough menu.
 */
using UnityEngine;

public class CoinShopEntry : MenuElement
{
    public Transform costIconContainer;
	public UILabel nameLabel;
	public UILabel descriptionLabel;
	public UILabel costLabel;
	public Transform iconContainer;
	public UISprite bgSprite;	
	public GameObject descriptionPanel;
	
	public CoinPackDescription coinPackDescription;
	
	public void SetCoinPackDescription(CoinPackDescription coinPackDescription)	{
		this.coinPackDescription = coinPackDescription;
		nameLabel.text = coinPackDescription.GetAmount().ToString();
		
		/* Hide description panel if not required */
		if(descriptionPanel != null)
		{
			if(coinPackDescription.descriptionText != null)
			{
				descriptionPanel.SetActive(true);
				
				if(descriptionLabel != null)
				{
					descriptionLabel.text = Utils.LocalizationUtils.Get(coinPackDescription.descriptionText);
				}
			}
			else
			{
				descriptionPanel.SetActive(false);
			}
		}

        MenuUtils.SetPrice(coinPackDescription, costIconContainer, costLabel);
		
		// Old icons are destroyed before the new one is created, so repeated calls do not stack
		// icons.
		Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
		coinPackDescription.CreateIcon(iconContainer);
		
		if(coinPackDescription.bgSprite != null)
		{
			bgSprite.spriteName = coinPackDescription.bgSprite;
		}
	}
	
	void OnClick()
	{
		if(coinPackDescription.cost.CanAfford (MainController.instance.localPlayer))
		{
			Menus.instance.purchaseConfirmMenu.Show(coinPackDescription, OnConfirm);
		}	
		else
		{	
			coinPackDescription.cost.GotoFirstNotEnoughMenu(menuBase);
		}
	}
	
	void OnConfirm(bool confirmed)
	{
		if(confirmed)
		{
			// The pack is granted only when deducting the cost succeeds; granting the pack, the
			// purchase event and the finished menu then follow in that order. A declined
			// confirmation does nothing.
			if(coinPackDescription.cost.TryDeductFromPlayer(MainController.instance.localPlayer, new SpendEventSource(SpendEventSourceType.Gold)))
			{
				coinPackDescription.TryConsume(MainController.instance.localPlayer, 1, new EarnEventSource(EarnEventSourceType.Purchased));
				GameEventManager.instance.NotifyCoinPurchased(coinPackDescription);
				Menus.instance.purchaseFinishedMenu.Show(coinPackDescription);
			}
		}
	}
}
