/*
 * Records which resource ran out and opens the popup, keeping prevMenu to return to.
 */
using UnityEngine;

public class NotEnoughResourcePopup : MenuElement 
{
	public ResourceType resourceType;

	public void Show(ResourceType resourceType, MenuBase prevMenu)
	{
		this.resourceType = resourceType;
		menuBase.Activate(prevMenu);
	}
}
