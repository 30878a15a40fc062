/*
 * Opens the platform achievements screen on click; Awake hides the button unless the active social
 * platform is Game Center.
 */
using UnityEngine;

public class GameCenterAchievementButton : MenuElement
{
	private void Awake()
	{
		if (!(MainController.instance.socialPlatformManager is Social.GameCenterSocialPlatformManager))
		{
			base.gameObject.SetActive(false);
		}
	}
	
	private void OnClick()
	{
		MainController.instance.socialPlatformManager.ShowAchievementsUI();
	}
}
