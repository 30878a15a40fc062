/*
 * Opens the achievements screen through the current social platform manager.
 */
using UnityEngine;

public class GooglePlayGameServicesAchievementButton : MenuElement
{
	void OnClick ()
	{
		MainController.instance.socialPlatformManager.ShowAchievementsUI();
	}
}
