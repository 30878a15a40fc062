/*
 * Base UI for one in-app purchase entry. SetIAP stores the description and draws the text, icon,
 * background, subclass UI, price and exclusive-item block. It also watches the requirements, and
 * the entry removes itself if they fail. A click subscribes to the purchase manager's success,
 * failure and cancel events, shows the loading overlay and starts a purchase on one of two store
 * paths. Whichever result arrives removes the listeners and hides the overlay. A price that is not
 * yet loaded shows a loading animation until the products-received event refreshes it.
 */
using System.Collections.Generic;
using Requirements;
using UnityEngine;

public abstract class IAPShopEntry : MenuElement
{
	public UILabel priceLabel;
	public UILabel descriptionLabel;
	public GameObject loadingAnimation;
	public Transform iconContainer;
	public UISprite bgSprite;

	public GameObject exclusiveContainer;
	public UILabel exclusiveLabel;
	public Transform exclusiveIconContainer;

	protected IAPDescription iapDescription;

	private RequirementEventDispatcher requirementUnsatisfyEventDispatcher;
	
	private void OnEnable()
	{
		// This subscribes only while products are missing, and the handler unsubscribes itself
		// after the first delivery.
		if (!IAPManager.instance.AreProductsLoaded())
			IAPManager.purchaseManager.purchasableProductsReceived += OnPurchasableProductsReceived;
	}
	
	private void OnPurchasableProductsReceived(List<PurchasableProduct> purchasableProducts)
	{
		IAPManager.purchaseManager.purchasableProductsReceived -= OnPurchasableProductsReceived;
		RefreshPrice();
	}

	public void SetIAP(IAPDescription iapDescription) {
		this.iapDescription = iapDescription;
		
		// Refresh does nothing while this object is inactive, so an entry set up while inactive
		// stays blank until Refresh is called again.
		Refresh();

		if (iapDescription.requirements != null) {
			this.requirementUnsatisfyEventDispatcher = iapDescription.requirements.CreateUnsatisfyEventDispatcher(null);
			// The dispatcher's RequirementSatisfyEvent is handled as the requirement becoming
			// unsatisfied, which removes this entry.
			this.requirementUnsatisfyEventDispatcher.RequirementSatisfyEvent += OnRequirementUnsatisfied;
		}
	}

	private void OnRequirementUnsatisfied(Requirement requirement) {
		UIGrid grid = Utils.GameObjectUtils.FindComponentInParent<UIGrid>(this.transform);
		// The grid is found before DestroyImmediate, and the entry is gone before Reposition runs.
		DestroyImmediate (gameObject);

		if (grid != null) {
			grid.Reposition();
		}
	}

	public virtual void Refresh() {
		if (gameObject.activeSelf == true) {

			// Description
			if (descriptionLabel != null) {
				descriptionLabel.text = Utils.LocalizationUtils.Get(iapDescription.description);
			}

			if (iconContainer != null) {
				Utils.GameObjectUtils.DestroyAllChildren (iconContainer);
			
				GameObject icon = iapDescription.CreateIcon(iconContainer);
			
				if (icon != null) {
					Utils.GameObjectUtils.SetLayerRecursively(icon, MainController.instance.GetUILayer());
				}
			}

			if (iapDescription.bgSprite != null && bgSprite != null)
			{
				bgSprite.spriteName = iapDescription.bgSprite;
			}

			// The subclass hook runs before the price and the exclusive-item block.
			RefreshItemSpecificUI();

			RefreshPrice();

			RefreshExclusiveItemUI();
		}
	}

	public virtual void RefreshItemSpecificUI() {}

	public virtual void RefreshPrice() {
		if (priceLabel != null)
		{
			// There are two store paths. The default path looks up the product by skuId, and the
			// other looks up an item by the description id as a string.
			if (!MainController.instance.Get_TStoreVersion ())
			{
				PurchasableProduct purchasableProduct = IAPManager.instance.FindPurchasableProduct(iapDescription.skuId);
				// A missing product or price hides the label and shows the loading animation.
				// Whenever priceLabel is assigned, loadingAnimation must be assigned too.
				if (purchasableProduct != null && purchasableProduct.formattedPrice != null)
				{
					priceLabel.gameObject.SetActive(true);
					priceLabel.text = purchasableProduct.formattedPrice;
					loadingAnimation.SetActive(false);
				} 
				else
				{
					priceLabel.gameObject.SetActive(false);
					loadingAnimation.SetActive(true);
				}
			} 
			else
			{
				TStoreIAPItem _tStoreItem = TStoreIAPManager.instance.Get_TStoreItem (iapDescription.id.ToString ());

				if (_tStoreItem != null && _tStoreItem.Value != null)
				{
					priceLabel.gameObject.SetActive(true);
					priceLabel.text = _tStoreItem.Value;
					loadingAnimation.SetActive(false);
				} 
				else
				{
					priceLabel.gameObject.SetActive(false);
					loadingAnimation.SetActive(true);
				}
			}
		}
	}

	public ExclusiveItemComponentDescription exclusiveItemComponentDescription {
		get { return iapDescription.exclusiveItemComponentDescription; }
	}

	private void RefreshExclusiveItemUI() {
		// The exclusive block appears only when an exclusive component exists and the local player
		// has not claimed it, and then it replaces the regular icon.
		if (exclusiveItemComponentDescription == null || exclusiveItemComponentDescription.IsClaimed(MainController.instance.localPlayer)) {
			if (exclusiveContainer != null) {
				exclusiveContainer.SetActive(false);
			}
			
			if (iconContainer != null) {
				iconContainer.gameObject.SetActive(true);
			}
		} 
		else {
			if (exclusiveContainer != null) {
				exclusiveContainer.SetActive(true);
			}
			
			if (iconContainer != null) {
				iconContainer.gameObject.SetActive(false);
			}

			if (exclusiveLabel != null)
				exclusiveLabel.text = Utils.LocalizationUtils.Get(exclusiveItemComponentDescription.name);


			if (exclusiveIconContainer != null) {
				Utils.GameObjectUtils.DestroyAllChildren(exclusiveIconContainer);
				
				GameObject icon = Utils.GameObjectUtils.InstantiateGameObject(exclusiveItemComponentDescription.iconPrefab, exclusiveIconContainer);
				
				if (icon != null) {
					Utils.GameObjectUtils.SetLayerRecursively(icon, MainController.instance.GetUILayer());
				}
			}
		}
	}

	private void AddListeners() {
		IAPManager.purchaseManager.purchaseSuccessful += OnPurchaseSuccessful;
		IAPManager.purchaseManager.purchaseFailed += OnPurchaseFailed;
		IAPManager.purchaseManager.purchaseCancelled += OnPurchaseCancelled;
	}
	
	private void RemoveListeners() {
		IAPManager.purchaseManager.purchaseSuccessful -= OnPurchaseSuccessful;
		IAPManager.purchaseManager.purchaseFailed -= OnPurchaseFailed;
		IAPManager.purchaseManager.purchaseCancelled -= OnPurchaseCancelled;
		// Dropping the products-received subscription here means a disable before prices arrive
		// cancels the refresh, until OnEnable subscribes again.
		IAPManager.purchaseManager.purchasableProductsReceived -= OnPurchasableProductsReceived;

		// Destroying the dispatcher ends requirement watching until SetIAP is called again.
		if (requirementUnsatisfyEventDispatcher != null) {
			requirementUnsatisfyEventDispatcher.Destroy();
			requirementUnsatisfyEventDispatcher = null;
		}
	}

	private void OnDisable() {
		RemoveListeners();
	}
	
	public void OnClick()
	{
		// The result listeners are attached only for a purchase, and whichever result handler
		// fires first removes them.
		AddListeners();

		UIController.instance.ShowLoadingOverlay();
		// The sku id is recorded on MainController before either store path starts the purchase.
		MainController.instance.Set_PurcharseID (iapDescription.skuId);

		if (!MainController.instance.Get_TStoreVersion ())
			IAPManager.instance.PurchaseProduct (iapDescription);
		else
			TStoreIAPManager.instance.TStore_Buy (iapDescription);
	}

	private void OnPurchaseSuccessful(PurchaseReceipt receipt) {
		// Only a receipt for this entry's sku that is still purchasable updates the exclusive
		// block. Any receipt still removes the listeners and hides the overlay.
		if (receipt.productId == iapDescription.skuId  && iapDescription.IsAvailableToPurchase()) {
			RefreshExclusiveItemUI();
		}
		RemoveListeners();
		UIController.instance.HideLoadingOverlay();
	}

	private void OnPurchaseFailed(string message) {
		RemoveListeners();
		UIController.instance.HideLoadingOverlay();
	}

	private void OnPurchaseCancelled(string message) {
		RemoveListeners();
		UIController.instance.HideLoadingOverlay();
	}
}
