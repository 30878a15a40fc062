/*
 * Closes this menu and makes the intro scene the root scene.
 */
using UnityEngine;

public class IntroButton : MenuElement
{
	public void OnClick()
	{
		menuBase.Deactivate();
		BradevioMainController.instance.SetRootScene("Scenes/IntroScene");
	}
}
