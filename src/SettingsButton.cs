/*
 * Opens the assigned settings menu as the next menu, if one is set.
 */
using UnityEngine;

public class SettingsButton : MenuElement
{
	public MenuBase settingsMenu;

	public void OnClick()
	{
		if (settingsMenu != null)
		{
			menuBase.ActivateNextMenu(settingsMenu);
		}
	}
}
