/*
 * Opens the update prompt and stores a callback that Finish invokes with the player's yes or no.
 */
using System;
using UnityEngine;

public class UpdateGameMenu : MenuElement
{
	public Action<bool> OnMenuFinished;

	public void Show(Action<bool> OnMenuFinished)
	{
		this.OnMenuFinished = OnMenuFinished;
		menuBase.Activate();
	}

	public void Finish(bool confirm)
	{
		if (OnMenuFinished != null)
		{
			OnMenuFinished(confirm);
		}
	}
}
