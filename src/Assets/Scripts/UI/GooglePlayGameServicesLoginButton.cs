/*
 * Sign-in button for Google Play Game Services, hidden unless that is the active social platform.
 * A click while signed out shows a loading overlay and listens for one authentication result.
 * Success saves and then reloads the game; failure only removes the overlay.
 */
using UnityEngine;

public class GooglePlayGameServicesLoginButton : MenuElement
{
    void Awake()
    {
        if (!(MainController.instance.socialPlatformManager is Social.GooglePlayGameServicesSocialPlatformManager))
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Drops the listeners so that a disabled button does not act on a late result.
    /// </summary>
    void OnDisable()
    {
        RemoveAuthenticationListeners();
    }

    void OnClick ()
    {
        if (!PlayGameServices.isSignedIn())
        {
            UIController.instance.ShowLoadingOverlay();
            GPGManager.authenticationSucceededEvent += OnAuthenticationSucceededEvent;
            GPGManager.authenticationFailedEvent += OnAuthenticationFailedEvent;
            GooglePlayGameServicesAccess.Authenticate();
        }
    }

    private void OnAuthenticationSucceededEvent(string userId)
    {
        UIController.instance.HideLoadingOverlay();
        RemoveAuthenticationListeners();
        // Saving comes before the reload so that current progress carries over.
        MainController.instance.SaveGame();
        MainController.instance.ReloadGame();
    }

    private void OnAuthenticationFailedEvent(string error)
    {
        UIController.instance.HideLoadingOverlay();
        RemoveAuthenticationListeners();
    }

    private void RemoveAuthenticationListeners()
    {
        GPGManager.authenticationSucceededEvent -= OnAuthenticationSucceededEvent;
        GPGManager.authenticationFailedEvent -= OnAuthenticationFailedEvent;
    }
}
