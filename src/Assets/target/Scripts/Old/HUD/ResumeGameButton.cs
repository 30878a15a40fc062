/*
 * Resumes the paused game and closes its menu on click or when Escape is pressed.
 */
using UnityEngine;

public class ResumeGameButton : MenuElement
{
	public void OnClick()
	{
		MainGame.instance.ResumePausedGame();
		this.menuBase.Deactivate();
	}
	
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.OnClick();
		}
	}
}
