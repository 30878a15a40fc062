/*
 * Reports "no" to the enclosing UpdateGameMenu through Finish(false).
 */
using UnityEngine;

public class UpdateGameMenuNoButton : MenuElement
{
	private void OnClick()
	{
		UpdateGameMenu updateGameMenu = Utils.GameObjectUtils.FindComponentInParent<UpdateGameMenu>(transform);
		updateGameMenu.Finish(false);
	}
}
