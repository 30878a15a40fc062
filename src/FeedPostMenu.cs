/*
 * Shows a "character unlocked" panel for one penguin and, in TryPostFeed, posts that penguin's
 * Facebook Open Graph "unlock" story when it has one. Show must run first, since it stores the
 * penguin that TryPostFeed reads.
 */
using UnityEngine;

public class FeedPostMenu : MenuElement
{
	public UISprite characterIconSprite;
	public UILabel titleLabel;

	private PenguinDescription penguinDescription;

	public void Show(PenguinDescription penguinDescription)
	{
		this.penguinDescription = penguinDescription;

		characterIconSprite.spriteName = penguinDescription.iconName;
		characterIconSprite.MakePixelPerfect();

		string penguinName = Utils.LocalizationUtils.Get(penguinDescription.name);
		Utils.LocalizationUtils.SetTempReplacementText("name", penguinName);
		titleLabel.text = Utils.LocalizationUtils.Get("NameUnlocked");

		menuBase.Activate();
	}

	public void TryPostFeed()
	{
		FacebookOpenGraphDescription facebookOpenGraphDescription = penguinDescription.facebookOpenGraphDescription;
		if(facebookOpenGraphDescription != null)
		{
			facebookOpenGraphDescription.Post("unlock", OnPublishComplete);
		}

		// The share event is reported and the menu closed even when the penguin has no Open Graph
		// description.
		GameEventManager.instance.NotifyFacebookShare("Character Unlock");

		menuBase.Deactivate();
	}

	private void OnPublishComplete(FacebookResponseType responseType)
	{
	}
}
