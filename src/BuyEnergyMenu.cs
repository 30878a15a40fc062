/*
 * Opens this energy purchase menu through its MenuBase when Show is called.
 */
using UnityEngine;

public class BuyEnergyMenu : MenuElement
{
	public void Show()
	{
		menuBase.Activate();
	}
}
