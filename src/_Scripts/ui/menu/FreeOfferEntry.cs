/*
 * Shows one free offer item and lets the player claim it. Setting the item fills the labels,
 * reward and icon. A click subscribes to the item's ClaimedEvent and opens the offer, and shows
 * the loading overlay only if the item then reports that it is claiming. When the claim ends, the
 * overlay is hidden. A successful claim then either refreshes the reward or removes this entry
 * once everything is claimed.
 */
using UnityEngine;

public class FreeOfferEntry : MenuElement {

	public Transform iconContainer;
	public Transform rewardIconContainer;

	public UILabel nameLabel;
	public UILabel descriptionLabel;
	public UILabel rewardLabel;

	public UISprite bgSprite;

	public Item.FreeOfferItem freeOfferItem;

	public void SetFreeOfferItem(Item.FreeOfferItem freeOfferItem) {
		this.freeOfferItem = freeOfferItem;

		FreeOfferDescription freeOfferDescription = freeOfferItem.freeOfferDescription;
		nameLabel.text = Utils.LocalizationUtils.Get(freeOfferDescription.name);
		
		// The description label is optional on the prefab.
		if (descriptionLabel != null)
		    descriptionLabel.text = Utils.LocalizationUtils.Get(freeOfferDescription.descriptionText);
		
		RefreshReward();

		Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
		
		GameObject icon = freeOfferDescription.CreateIcon(iconContainer);
		
		if (icon != null) {
			Utils.GameObjectUtils.SetLayerRecursively(icon, MainController.instance.GetUILayer());
		}
		
		if (freeOfferDescription.bgSprite != null)
		{
			bgSprite.spriteName = freeOfferDescription.bgSprite;
		}
	}

	public void RefreshReward() {
		MenuUtils.SetLootReward(freeOfferItem.GetLootReward(), rewardIconContainer, rewardLabel);
	}

	private void OnClick() {
		if (freeOfferItem.claiming == false) {
			// Removing before adding keeps this entry to a single subscription even after repeated
			// clicks.
			freeOfferItem.ClaimedEvent -= OnClaimedEvent;
			freeOfferItem.ClaimedEvent += OnClaimedEvent;
			freeOfferItem.OpenFreeOffer();

			// OpenFreeOffer can return without entering the claiming state, and then no overlay is
			// shown.
			if (freeOfferItem.claiming == true) {
				UIController.instance.ShowLoadingOverlay();
			}
		}
	}
	
	private void OnClaimedEvent(bool success) {
		freeOfferItem.ClaimedEvent -= OnClaimedEvent;
		UIController.instance.HideLoadingOverlay();

		if (success == true) {
			if (freeOfferItem.HasClaimedAll() == true) {
				// The grid is found before destruction. DestroyImmediate removes the entry at
				// once, so Reposition lays out only the remaining entries.
				UIGrid grid = Utils.GameObjectUtils.FindComponentInParent<UIGrid>(this.transform);
				DestroyImmediate (gameObject);
				grid.Reposition();
			}
			else {
				RefreshReward();
			}
		}
	}

	private void OnDisable() {
		freeOfferItem.ClaimedEvent -= OnClaimedEvent;
	}
}
