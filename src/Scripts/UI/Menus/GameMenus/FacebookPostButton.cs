/*
 * Posts the share menu's screenshot with its caption to Facebook and returns to the previous menu.
 */
using System.Collections;
using UnityEngine;

public class FacebookPostButton : MenuElement {
    ShareMenu shareMenu;

    void Start() {
        shareMenu = Utils.GameObjectUtils.FindComponentInSelfAndParent<ShareMenu>(transform);
    }

    void OnClick() {
        // The coroutine runs on MainController, so leaving this menu on the next line does not
        // stop it.
        MainController.instance.StartCoroutine(PostScreenshot());
        menuBase.BackToPreviousMenu();
    }

    IEnumerator PostScreenshot() {
        yield return MainController.instance.StartCoroutine(shareMenu.WaitUntilScreenshotTextureExists());
        FacebookPoster.PostImage(shareMenu.screenshotTexture.EncodeToPNG(), shareMenu.GetCaption(), null);
        GameEventManager.instance.NotifyFacebookShare("End Score");
    }
}
