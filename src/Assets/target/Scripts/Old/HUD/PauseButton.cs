/*
 * Opens the options menu when clicked.
 */
using UnityEngine;

public class PauseButton : MenuElement
{
	public void OnClick()
	{
		Menus.instance.optionsMenu.Activate();
	}
}
