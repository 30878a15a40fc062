/*
 * Posts the share menu's caption and screenshot to Twitter, logging in first if needed. The login
 * listeners are added only while the dialog is open and are removed on either outcome; a
 * successful login then posts at once.
 */
using UnityEngine;

public class TwitterPostButton : MenuElement
{
    private ShareMenu shareMenu;

    private void Start()
    {
        shareMenu = Utils.GameObjectUtils.FindComponentInSelfAndParent<ShareMenu>(transform);
    }

    private void OnClick()
    {
        if (TwitterAccess.IsLoggedIn())
        {
            PostMessage();
        }
        else
        {
            TwitterAccess.twitterLoginFailed += OnLoginFailed;
            TwitterAccess.twitterLogin += OnLogin;
            TwitterAccess.ShowOauthLoginDialog();
        }
    }

    private void PostMessage()
    {
        TwitterAccess.PostStatusUpdate(shareMenu.GetCaption(), shareMenu.screenshotTexture);
        menuBase.BackToPreviousMenu();
        // Returns to the previous menu right after starting the post, and reports the share with
        // the End Score tag.
        GameEventManager.instance.NotifyTwitterShare("End Score");
    }

    private void OnLogin()
    {
        RemoveLoginEvents();
        PostMessage();
    }

    private void OnLoginFailed(string message)
    {
        RemoveLoginEvents();
    }

    private void RemoveLoginEvents()
    {
        TwitterAccess.twitterLogin -= OnLogin;
        TwitterAccess.twitterLoginFailed -= OnLoginFailed;
    }
}
