/*
 * Passes a click to the ClothingItemEntry found on the parent object or its ancestors, and that
 * entry handles the purchase.
 */
using UnityEngine;

public class ClothingItemBuyButton : MenuElement {

	public ClothingItemEntry clothingItemEntry;

	private void Awake() {
		this.clothingItemEntry = Utils.GameObjectUtils.FindComponentInSelfAndParent<ClothingItemEntry>(this.transform.parent.gameObject);
	}

	private void OnClick() {
		this.clothingItemEntry.TryToPurchase();
	}
}
