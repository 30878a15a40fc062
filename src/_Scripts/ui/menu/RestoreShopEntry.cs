/*
 * Entry that offers to restore a non-consumable purchase. While enabled, it listens for items
 * added to the local player and destroys itself when the added item's description id matches this
 * IAP's id. A click attaches restore listeners, shows the loading overlay and asks the IAP manager
 * to restore purchases. Either result removes those listeners and hides the overlay.
 */
using UnityEngine;

public class RestoreShopEntry: MenuElement
{
    public IAPDescription iapDescription;
    public UILabel nameLabel;
    public Transform iconContainer;
    
    private void OnEnable()
    {
        MainController.instance.localPlayer.ItemAddedEvent += OnItemAdded;
    }
    
    public ItemDescription itemDescription
    {
        // The name comes from the first item description, so the IAP needs at least one.
        get { return iapDescription.itemDescriptions[0]; }
    }
    
    public void SetIAP(IAPDescription iapDescription)
    {
        this.iapDescription = iapDescription;
        Refresh();
    }
    
    public void Refresh()
    {
        Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
        
        GameObject icon = iapDescription.CreateIcon(iconContainer);
        if (icon != null) {
            Utils.GameObjectUtils.SetLayerRecursively(icon, MainController.instance.GetUILayer());
        }

		// The "item" replacement must be set before "RestoreItem" is fetched, because the label
		// text depends on this order.
		Utils.LocalizationUtils.SetReplacementText("item", Utils.LocalizationUtils.Get(itemDescription.name));
		nameLabel.text = Utils.LocalizationUtils.Get("RestoreItem");
    }
    
    private void AddListeners()
    {
        IAPManager.purchaseManager.restorePurchaseSuccessful += OnRestorePurchaseSuccessful;
        IAPManager.purchaseManager.restorePurchaseFailed += OnRestorePurchaseFailed;
    }
    
    private void RemoveListeners()
    {
        IAPManager.purchaseManager.restorePurchaseSuccessful -= OnRestorePurchaseSuccessful;
        IAPManager.purchaseManager.restorePurchaseFailed -= OnRestorePurchaseFailed;
    }
    
    private void OnDisable()
    {
        RemoveListeners();
        MainController.instance.localPlayer.ItemAddedEvent -= OnItemAdded;
    }
    
    public void OnClick()
    {
        AddListeners();
        this.menuBase.uiController.ShowLoadingOverlay();
        // The restore request is not tied to this entry, so one click can remove several restore
        // entries through OnItemAdded.
        IAPManager.instance.RestorePurchases();
    }

	private void OnItemAdded(Item.BaseItem item, int count)
	{
		// iapDescription stays null until SetIAP runs, so items added before then are ignored.
		if (this.iapDescription != null && item.description.id == this.iapDescription.id)
		{
			// The handler unsubscribes before destroying the object; OnDisable would unsubscribe
			// again without harm.
			MainController.instance.localPlayer.ItemAddedEvent -= OnItemAdded;
			UIGrid grid = Utils.GameObjectUtils.FindComponentInParent<UIGrid>(this.transform);
			DestroyImmediate (gameObject);

			if (grid != null) {
				grid.Reposition();
			}
		}
	}
    
    private void OnRestorePurchaseSuccessful()
    {
        RemoveListeners();
        this.menuBase.uiController.HideLoadingOverlay();
    }
    
    private void OnRestorePurchaseFailed(string message)
    {
        RemoveListeners();
        this.menuBase.uiController.HideLoadingOverlay();
    }
}
