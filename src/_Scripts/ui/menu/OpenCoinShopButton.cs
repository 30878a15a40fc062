/*
 * Opens the shop on the configured tab unless the active menu is flagged noBackFromNextMenu. If
 * the shop itself is active, it is reopened with no previous menu.
 */
using UnityEngine;

public class OpenCoinShopButton : MenuElement {

	public ResourceType resourceType;

	public string tab = "Currency";

	public void OnClick() {
		MenuBase activeMenu = uiController.GetActiveMenu();

		if (activeMenu == null || !activeMenu.noBackFromNextMenu) {

			if (activeMenu == Menus.instance.coinShopMenu.menuBase) {
				activeMenu = null;
			}

			Menus.instance.coinShopMenu.Show(tab, activeMenu);
		}
	}
}
