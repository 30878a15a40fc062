/*
 * Reports "yes" to the enclosing UpdateGameMenu through Finish(true).
 */
using UnityEngine;

public class UpdateGameMenuYesButton : MenuElement
{
	private void OnClick()
	{
		UpdateGameMenu updateGameMenu = Utils.GameObjectUtils.FindComponentInParent<UpdateGameMenu>(transform);
		updateGameMenu.Finish(true);
	}
}
