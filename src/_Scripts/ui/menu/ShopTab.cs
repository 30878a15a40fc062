/*
 * Abstract tab that subclasses fill with entries under a grid transform; by default every resource
 * type scrolls to index 0.
 */
using UnityEngine;

public abstract class ShopTab : TabbedPanelMenuTab {

	public abstract void CreateEntries(Transform gridTransform);

	public virtual int GetLowestIndex(ResourceType resourceType) {
		return 0;
	}
}
