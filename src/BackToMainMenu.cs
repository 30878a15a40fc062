/*
 * Returns to the main menu scene when clicked, or when Escape is pressed while enableEscapeKey is
 * set.
 */
using UnityEngine;

public class BackToMainMenu : MonoBehaviour
{
	public bool enableEscapeKey = true;

	public void OnClick()
	{
		BradevioMainController.instance.SetRootScene("Scenes/MainMenuScene");
	}

	private void Update()
	{
		if (enableEscapeKey && Input.GetKeyDown(KeyCode.Escape))
		{
			OnClick();
		}
	}
}
