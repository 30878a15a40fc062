/*
 * Opens the coin shop tab for the missing resource when placed inside a NotEnoughResourcePopup,
 * passing on the menu that opened the popup; elsewhere it opens the gems tab with no menu passed.
 */
using UnityEngine;

public class OpenResourceMenuButton : MenuElement
{
	private void OnClick()
	{
		MenuBase nextMenu = null;
		ResourceType resourceType = ResourceType.Gems;
		NotEnoughResourcePopup notEnoughResourcePopup = Utils.GameObjectUtils.FindComponentInSelfAndParent<NotEnoughResourcePopup>(transform);
		if (notEnoughResourcePopup != null)
		{
			resourceType = notEnoughResourcePopup.resourceType;
			nextMenu = menuBase.prevMenu;
		}
		menuBase.Deactivate();
		Menus.instance.coinShopMenu.ShowCurrencyTab(resourceType, nextMenu);
	}
}
