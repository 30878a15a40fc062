/*
 * Opens the shop menu on a named tab after fixing up the back-navigation chain.
 */
using System;
using UnityEngine;

public class CoinShopMenu : MenuElement {

	public CurrencyShopTabPanel currencyShopTabPanel;

	public TabbedPanelMenu tabbedPanelMenu {
		get {
			return GetComponent<TabbedPanelMenu>();
		}
	}

	public void Show(String tab, MenuBase prevMenu) {
		// A previous menu flagged noBackFromNextMenu is deactivated and skipped, so Back goes to
		// its own predecessor. The shop is also never made its own predecessor.
		if (prevMenu != null && prevMenu.noBackFromNextMenu) {
			prevMenu.Deactivate();
			prevMenu = prevMenu.prevMenu;
		}

		if (prevMenu == menuBase)
			prevMenu = menuBase.prevMenu;

		if (!menuBase.IsActive())
			menuBase.Activate(prevMenu);

		tabbedPanelMenu.SelectTab(tab);
	}

	public void ShowCurrencyTab(ResourceType resourceType, MenuBase prevMenu) {
		Show("Currency", prevMenu);

		// Only Gold scrolls to its first entry; every other resource type returns to the top.
		if (resourceType == ResourceType.Gold)
			currencyShopTabPanel.ScrollToResourceType(resourceType);
		else
			currencyShopTabPanel.ScrollToTop();
	}

	public void ShowFreeTab(MenuBase prevMenu) {
		Show("Free", prevMenu);
	}
}
