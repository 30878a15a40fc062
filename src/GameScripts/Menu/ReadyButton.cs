/*
 * Goes on to booster selection when the last viewed penguin has energy left, otherwise opens the
 * energy purchase menu.
 */
using UnityEngine;

public class ReadyButton : MenuElement
{
	public void OnClick ()
	{
        PenguinItem selectedPenguin = MainController.instance.localPlayer.FindItem(MainController.instance.localPlayer.lastViewPenguin) as PenguinItem;

        if (selectedPenguin.energy > 0)
        {
            this.menuBase.ActivateNextMenu(Menus.instance.boosterSelectionMenu.menuBase);
        }
        else
        {
            Menus.instance.buyEnergyMenu.Show();
        }
	}
}
