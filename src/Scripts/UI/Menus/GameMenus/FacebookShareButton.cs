/*
 * Shares the game-over screenshot to Facebook. When supported, it uses the native composer after
 * writing the screenshot file; otherwise it opens the in-game Facebook share menu fed with the
 * rendered texture.
 */
using System.Collections;

public class FacebookShareButton : MenuElement {
    GameOverMenu _gameOverMenu;

    public GameOverMenu gameOverMenu {
        get {
            if (_gameOverMenu == null) {
                _gameOverMenu = Utils.GameObjectUtils.FindComponentInSelfAndParent<GameOverMenu>(transform);
            }
            return _gameOverMenu;
        }
    }

    void OnClick() {
        if(FacebookAccess.IsFacebookComposerSupported()) {
            // Both coroutines run on MainController, so they are not tied to this button's object.
            MainController.instance.StartCoroutine(ShowFacebookComposer());
        }
        else {
            MainController.instance.StartCoroutine(ShowShareMenu());
        }
    }

    IEnumerator ShowFacebookComposer() {
        yield return MainController.instance.StartCoroutine(gameOverMenu.CaptureScreenShotFile());
        // Removed before adding, so repeated clicks keep a single handler; the handler removes
        // itself once the composer finishes.
        FacebookAccess.facebookComposerCompletedEvent -= OnFacebookComposerCompletedEvent;
        FacebookAccess.facebookComposerCompletedEvent += OnFacebookComposerCompletedEvent;
        FacebookAccess.ShowFacebookComposer(null, gameOverMenu.screenshotPath, null);
    }

    void OnFacebookComposerCompletedEvent(bool success) {
        FacebookAccess.facebookComposerCompletedEvent -= OnFacebookComposerCompletedEvent;
    }

    IEnumerator ShowShareMenu() {
        yield return MainController.instance.StartCoroutine(gameOverMenu.RenderScreenshot());
        Menus.instance.facebookShareMenu.Show(gameOverMenu);
        Menus.instance.facebookShareMenu.SetRender(gameOverMenu.renderedTexture);
        Menus.instance.facebookShareMenu.SetDefaultCaption(Utils.LocalizationUtils.Get("Say something..."));
        Menus.instance.facebookShareMenu.SetCaption(null);
    }
}
