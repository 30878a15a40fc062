/*
 * Base for buttons shown only on the GameCircle platform. A click opens the subclass's screen
 * through ShowUI when the player is signed in, and the sign-in page otherwise.
 */
using UnityEngine;

public abstract class GameCircleButton : MenuElement
{
	private void Awake()
	{
		if (!(MainController.instance.socialPlatformManager is Social.GameCircleSocialPlatformManager))
		{
			base.gameObject.SetActive(false);
		}
	}
	
	private void OnClick()
	{
		if (AGSPlayerClient.IsSignedIn())
		{
			this.ShowUI();
		}
		else
		{
			AGSClient.ShowSignInPage();
		}
	}
	
	protected abstract void ShowUI();
}
