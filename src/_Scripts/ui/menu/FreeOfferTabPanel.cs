/*
 * Fills the free-offer tab each time it is enabled, then empties the grid when it is disabled. It
 * adds one entry per offer that is available on the current platform, available to the player and
 * not fully claimed.
 */
using System.Collections.Generic;
using UnityEngine;

public class FreeOfferTabPanel : MonoBehaviour {
	
	public GameObject freeOfferEntryPrefab;
	public UIGrid grid;
	
	private void OnEnable() {
		RefreshEntries();
	}
	
	private void OnDisable() {
		Utils.GameObjectUtils.DestroyAllChildren(grid.transform);
	}
	
	public void RefreshEntries() {
		Utils.GameObjectUtils.DestroyAllChildren(grid.transform);

		List<FreeOfferDescription> freeOfferDescriptions = DescriptionDatabase.FindDescriptions<FreeOfferDescription>();
		foreach (FreeOfferDescription freeOfferDescription in freeOfferDescriptions) {
			if (freeOfferDescription.IsAvailableOnCurrentPlatform()) {
				// Find or lazy create Item.
				Item.FreeOfferItem freeOfferItem = MainController.instance.localPlayer.FindItem(freeOfferDescription.id) as Item.FreeOfferItem;
				// If the player has no item for this offer, a fresh one is made from the
				// description so that its availability can be checked.
				if (freeOfferItem == null)
					freeOfferItem = freeOfferDescription.CreateFreeOfferItem();
					
				if (freeOfferItem.IsAvailable() == true && freeOfferItem.HasClaimedAll() == false) {
					GameObject entry = Utils.GameObjectUtils.InstantiateGameObject(freeOfferEntryPrefab, grid.transform);
					FreeOfferEntry freeOfferEntry = entry.GetComponent<FreeOfferEntry>();
					freeOfferEntry.SetFreeOfferItem(freeOfferItem);
				}
			}
		}
		
		// Reposition runs once after all entries exist, and also runs when no entry qualified.
		grid.Reposition();
	}
}
