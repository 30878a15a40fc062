/*
 * Rebuilds the currency tab's purchase entries each time the panel is enabled and destroys them
 * when it is disabled. RefreshEntries reloads the IAP manager and fills the grid in three passes.
 * First come shop-visible IAPs, as a starter pack, a cash pack with a promo or normal prefab, or a
 * generic item. Next come purchasable coin packs whose requirements are met. Last come restore
 * entries for non-consumable IAPs, added only when the store supports restoring. The scroll
 * helpers find entries by component type and position.
 */
using System;
using UnityEngine;

public class CurrencyShopTabPanel : MonoBehaviour {

	public GameObject coinShopEntryPrefab;
	public GameObject cashShopEntryPrefab;
	public GameObject cashPromoShopEntryPrefab;
	public GameObject IAPItemShopEntryPrefab;
	public GameObject restoreItemShopEntryPrefab;
	public GameObject IAPStarterPackShopEntryPrefab;
	public UIGrid grid;

	private void OnEnable()
	{
		RefreshEntries();
	}

	private void OnDisable() {
		Utils.GameObjectUtils.DestroyAllChildren(grid.transform);
	}

	public void ScrollToResourceType(ResourceType resourceType) {
		GridScroller gridScroller = GetComponent<GridScroller>();
		gridScroller.ScrollToEntry(GetLowestIndex(resourceType), Anchor.CENTER);
	}

	public void ScrollToTop() {
		GridScroller gridScroller = GetComponent<GridScroller>();
		gridScroller.ScrollToEntry(0, Anchor.CENTER);
	}

	public void RefreshEntries() 
	{
		// Clearing the grid first stops repeated calls from stacking duplicate entries.
		Utils.GameObjectUtils.DestroyAllChildren(grid.transform);
		IAPManager.instance.Reload();
		int entryCount = 0;

		System.Collections.Generic.List<IAPDescription> iapDescriptions = IAPManager.instance.iapDescriptions;
		foreach (IAPDescription iapDescription in iapDescriptions)
		{
			if (iapDescription.IsAvailableToPurchase() && !iapDescription.hideInShop) 
			{
				GameObject entry;
				if (iapDescription is IAPStarterPackDescription) 
				{
					entry = Utils.GameObjectUtils.InstantiateGameObject(IAPStarterPackShopEntryPrefab, grid.transform);
				} 
				else if (iapDescription.itemDescriptions[0] is CashPackDescription) 
				{
					// Discount state is recomputed against the current time before choosing
					// between the promo prefab and the normal cash prefab.
					iapDescription.UpdateItemDiscount(DateTimeManager.instance.Now);
					if (iapDescription.isDiscounted)
						entry = Utils.GameObjectUtils.InstantiateGameObject(cashPromoShopEntryPrefab, grid.transform);
					else 
						entry = Utils.GameObjectUtils.InstantiateGameObject(cashShopEntryPrefab, grid.transform);
				} 
				else
				{
					entry = Utils.GameObjectUtils.InstantiateGameObject(IAPItemShopEntryPrefab, grid.transform);
				}
				
				// One counter runs across all three passes, so names stay unique and in order: two
				// IAPs and then one coin pack give "00", "01" and "02".
				entry.name = GetEntryName(entryCount++);
				IAPShopEntry iapShopEntry = entry.GetComponent<IAPShopEntry>();
				iapShopEntry.SetIAP(iapDescription);
			}
		}
		
		System.Collections.Generic.List<CoinPackDescription> coinPackDescriptions = DescriptionDatabase.FindDescriptions<CoinPackDescription>();
		foreach (CoinPackDescription coinPackDescription in coinPackDescriptions)
		{
			if (coinPackDescription.isPurchasable && coinPackDescription.AreRequirementsSatisfied())
			{
				GameObject entry = Utils.GameObjectUtils.InstantiateGameObject(coinShopEntryPrefab, grid.transform);
				entry.name = GetEntryName(entryCount++);

				CoinShopEntry coinShopEntry = entry.GetComponent<CoinShopEntry>();
				coinShopEntry.SetCoinPackDescription(coinPackDescription);
			}
		}
		
		if (IAPManager.purchaseManager.SupportRestorePurchase())
		{
			foreach (IAPDescription iapDescription in iapDescriptions)
			{
				// Restore entries depend only on availability and on being non-consumable;
				// hideInShop is not checked in this pass.
				if (iapDescription.IsAvailableToPurchase() && !iapDescription.consumable)
				{
					GameObject entry = Utils.GameObjectUtils.InstantiateGameObject(restoreItemShopEntryPrefab, grid.transform);
					entry.name = GetEntryName(entryCount++);
					
					RestoreShopEntry restoreShopEntry = entry.GetComponent<RestoreShopEntry>();
					restoreShopEntry.SetIAP(iapDescription);	
				}
			}
		}
		
		grid.Reposition();
	}

	private string GetEntryName(int index)
	{
		// The format pads to two digits: 3 becomes "03", 12 stays "12" and 100 stays "100".
		return index.ToString("00");
	}

	/// <summary>
	/// Returns the position of the first entry whose exact runtime type matches, or the last index
	/// if none matches. For Gold with children Cash, Cash, Coin, Coin the result is 2. With four
	/// non-matching entries it is 3, and with no entries it is -1.
	/// </summary>
	public int GetLowestIndex(ResourceType resourceType) {
		// The index counts every MenuElement found under the grid, so nested MenuElements shift
		// the positions.
		MenuElement[] entries = grid.transform.GetComponentsInChildren<MenuElement>();

		int index = 0;
		int lowest = entries.Length-1;
		Type entryType = GetEntryType(resourceType);
		foreach (MenuElement entry in entries) {
			// This is an exact type comparison, so subclasses of the target entry type do not
			// match.
			if (entry.GetType().Equals(entryType)) {
				lowest = Mathf.Min(lowest, index);
			}
			index++;
		}
		
		return lowest;
	}

	private Type GetEntryType(ResourceType resourceType) {
		switch (resourceType) {
		case ResourceType.Gems: return typeof(CashShopEntry);
		case ResourceType.Gold: return typeof(CoinShopEntry);
		// Gems and any other unlisted type both map to CashShopEntry.
		default: return typeof(CashShopEntry);
		}
	}
}
