/*
 * Opens the leaderboard screen through the current social platform manager.
 */
using UnityEngine;

public class GooglePlayGameServicesLeaderboardButton : MenuElement
{
	void OnClick ()
	{
		MainController.instance.socialPlatformManager.ShowLeaderboardUI();
	}
}
