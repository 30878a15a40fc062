/*
 * Opens the coin shop on its gems tab, passing this menu as the previous one.
 */
using UnityEngine;

public class BuyPenguinCoinShopButton : MenuElement
{
	public void OnClick()
	{
		Menus.instance.coinShopMenu.ShowCurrencyTab(ResourceType.Gems, menuBase);
	}
}
