/*
 * Keeps the LoadingScene given to Show and, in ResolveConflict, passes the player's choice to it
 * and closes the menu.
 */
using UnityEngine;

public class SaveConflictMenu : MenuElement
{
	public LoadingScene loadingScene;

	public void Show(LoadingScene loadingScene)
	{
		this.loadingScene = loadingScene;
		menuBase.Activate();
	}

	public void ResolveConflict(bool useLocal)
	{
		loadingScene.ResolveConflict(useLocal);
		menuBase.Deactivate();
	}
}
