/*
 * Starts the game in the intro scene until the IntroPlayed pref is set, then in player selection;
 * Escape quits the application.
 */
using UnityEngine;

public class MainMenu : MenuElement
{
	public void Show()
	{
		menuBase.Activate();
	}

	public void OnStartClicked()
	{
		menuBase.Deactivate();

		if (Prefs.GetBool("IntroPlayed", false))
		{
			BradevioMainController.instance.SetRootScene("Scenes/PlayerSelectionScene");
		}
		else
		{
			BradevioMainController.instance.SetRootScene("Scenes/StartGameIntroScene");
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
