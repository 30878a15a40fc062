/*
 * Hides this settings entry unless the social platform manager is the Game Center one.
 */
using Social;
using UnityEngine;

public class GameCenterFriendMarkerSettingEntry :   MonoBehaviour
{
	private void Start()
	{
		if (!(MainController.instance.socialPlatformManager is GameCenterSocialPlatformManager))
		{
			gameObject.SetActive(false);
		}
	}
}
