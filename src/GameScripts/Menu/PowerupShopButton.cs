/*
 * Drives one booster button shown before a run. Selection isn't kept on the button but in the
 * shared MainGame.preselectedPowerups list, so IsSelected, the background sprite and the count
 * badge all follow list membership. A click deselects a selected powerup; otherwise it selects
 * from owned stock, buys and selects one if the player can afford it, or opens the first menu for
 * the missing cost. A purchase made through this button is refunded by Cancel, tracked by the
 * purchased flag.
 */
using Powerups;
using UnityEngine;
using Utils;

public class PowerupShopButton : MenuElement
{
	public PowerupDescription powerupDescription;

	public UILabel nameLabel;
	
	public Transform costIconContainer;
	public UILabel costLabel;

    public GameObject priceField;
    public Transform iconContainer;

    public UISprite buttonBackgroundSprite;
    public GameObject inventoryCount;
    public UILabel inventoryCountLabel;

    public string selectedSprite;

    public AudioClip buyAudioClip;
    public AudioClip selectAudioClip;
    public AudioClip cancelAudioClip;

    [HideInInspector]
    public BoosterSelectionMenu parentShopPanel;
    
	/// <summary>
	/// Inspector sprite captured in Awake and restored on deselect.
	/// </summary>
	private string defaultBackgroundSprite;

	private LocalPlayer localPlayer;
    
    private Item.BaseItem ownedPowerupItem;

    /// <summary>
    /// True only between a purchase through this button and the next Cancel, which refunds it.
    /// </summary>
    private bool purchased;
    
	private void Awake()
	{
        this.localPlayer = MainController.instance.localPlayer;

		this.defaultBackgroundSprite = this.buttonBackgroundSprite.spriteName;
	}

    public void SetPowerupDescription(PowerupDescription powerupDescription)
    {
        this.powerupDescription = powerupDescription;

        this.RefreshOwnedPowerupItem();

        // Owned powerups are preselected as soon as they are assigned; the Contains check keeps
        // the list free of duplicates.
        if (this.ownedPowerupItem != null && !MainGame.preselectedPowerups.Contains(powerupDescription))
        {
            MainGame.preselectedPowerups.Add(powerupDescription);
        }

        this.Refresh();
    }

	public void Refresh()
	{
		if (this.powerupDescription != null)
		{
			this.nameLabel.text = LocalizationUtils.Get(this.powerupDescription.name);
			
			// Only the first cost entry is shown.
			MenuUtils.SetPrice(this.powerupDescription.cost.costs[0], this.costIconContainer, this.costLabel);
		
			GameObjectUtils.DestroyAllChildren(this.iconContainer);
			this.powerupDescription.CreateIcon(this.iconContainer);
			
            this.RefreshInventoryCount();
            
			if (this.IsSelected())
			{
				this.SetButtonBackgroundSprite(this.selectedSprite);
			}
			else
			{
				this.SetButtonBackgroundSprite(this.defaultBackgroundSprite);
			}
		}
	}

    public void RefreshInventoryCount()
    {
        // A selected powerup counts as one taken from stock: owning 3 while selected shows 2;
        // owning 1 while selected gives 0, hiding both badge and price; owning none unselected
        // shows the price.
        int count = 0;
        
        if (this.ownedPowerupItem != null)
        {
            count = this.ownedPowerupItem.GetItemCount();
        }

        if (this.IsSelected())
        {
            count--;
        }
        
        if (count > 0)
        {
            this.inventoryCount.SetActive(true);
            this.inventoryCountLabel.text = count.ToString();
        }
        else
        {
            this.inventoryCount.SetActive(false);
        }

        this.priceField.SetActive(count == 0 && !this.IsSelected());
    }

    private void RefreshOwnedPowerupItem()
    {
        this.ownedPowerupItem = this.localPlayer.FindItem(this.powerupDescription);
    }

    public bool TryToSelect()
    {
        // Returns false when already selected, so the shared list never holds the powerup twice.
        if (!this.IsSelected())
        {
            MainGame.preselectedPowerups.Add(this.powerupDescription);
	
            this.SetButtonBackgroundSprite(this.selectedSprite);
	
            this.RefreshInventoryCount();

            return true;
        }

        return false;
    }

	public bool IsSelected()
	{
		return MainGame.preselectedPowerups.Contains(this.powerupDescription);
	}

	public bool IsAffordable()
	{
		return this.localPlayer.CanAffordItem(this.powerupDescription);
	}

	public void OnClick()
	{
        if (this.IsSelected())
		{
            this.Cancel();

            if (this.cancelAudioClip != null)
            {
                AudioUtils.PlayOneShot(this.cancelAudioClip, AudioChannelType.UI_Menu);
            }
		}
		else
		{
            // Owned stock is used first; buying happens only when none is left.
            if (this.ownedPowerupItem != null && this.ownedPowerupItem.GetItemCount() > 0)
            {
                if (this.TryToSelect())
                {
                    if (this.selectAudioClip != null)
                    {
                        AudioUtils.PlayOneShot(this.selectAudioClip, AudioChannelType.UI_Menu);
                    }
                }
            }
            else if (MainController.instance.localPlayer.CanAffordItem(this.powerupDescription))
            {
                if (MainController.instance.localPlayer.PurchaseItem(this.powerupDescription, new SpendEventSource(SpendEventSourceType.PurchaseBooster)))
                {
                    this.purchased = true;

                    // With no item before the purchase, the lookup is redone so Cancel has an item
                    // to refund and the count includes it.
                    if (this.ownedPowerupItem == null)
                    {
                        this.RefreshOwnedPowerupItem();
                    }
                    
                    this.TryToSelect();

                    if (this.buyAudioClip != null)
                    {
                        AudioUtils.PlayOneShot(this.buyAudioClip, AudioChannelType.UI_Menu);
                    }

                    GameEventManager.instance.NotifyPurchasedBooster(this.powerupDescription);
                }
                else
                {
                    // no link to coin shop
                }
            }
            else
            {
                // Neither owned nor affordable: opens the menu for the first cost the player
                // lacks.
                this.powerupDescription.cost.GotoFirstNotEnoughMenu(this.menuBase);
            }
		}
	}

    public void Cancel()
    {
        if (this.IsSelected())
        {
            // Only a purchase made through this button is refunded, and the item is looked up
            // again after the refund.
            if (this.purchased)
            {
                MainController.instance.localPlayer.RefundItem(this.ownedPowerupItem);
                this.RefreshOwnedPowerupItem();
                this.purchased = false;
            }

            MainGame.preselectedPowerups.Remove(this.powerupDescription);

            this.SetButtonBackgroundSprite(this.defaultBackgroundSprite);

            this.RefreshInventoryCount();
        }
    }

    private void SetButtonBackgroundSprite(string spriteName)
    {
        this.buttonBackgroundSprite.spriteName = spriteName;
        // Resizes the sprite to its native size after the swap.
        this.buttonBackgroundSprite.MakePixelPerfect();
    }
}
