/*
 * Asks the enclosing FeedPostMenu to post its feed entry when clicked.
 */
using UnityEngine;

public class FeedPostButton : MenuElement
{
	private void OnClick()
	{
		FeedPostMenu feedPostMenu = Utils.GameObjectUtils.FindComponentInParent<FeedPostMenu>(transform);
		feedPostMenu.TryPostFeed();
	}
}
