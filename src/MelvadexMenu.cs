/*
 * A MenuBase type for this menu whose OnEnable does nothing.
 */
using UnityEngine;

public class MelvadexMenu : MenuBase
{
	private void OnEnable()
	{
	}
}
