/*
 * A MenuBase type for the settings menu whose OnEnable does nothing.
 */
using UnityEngine;

public class SettingsMenu : MenuBase
{
	private void OnEnable()
	{
	}
}
