/*
 * Shares or saves the game-over screenshot. Where the share sheet is supported, it writes the
 * screenshot file and opens the sheet with the file and a caption. Otherwise it saves the image to
 * the photo album and hides itself.
 */
using System.Collections;
using UnityEngine;
using Utils;

public class ScreenshotButton : MenuElement {
    GameOverMenu _gameOverMenu;

    public GameOverMenu gameOverMenu {
        get {
            if (_gameOverMenu == null) {
                _gameOverMenu = Utils.GameObjectUtils.FindComponentInSelfAndParent<GameOverMenu>(transform);
            }
            return _gameOverMenu;
        }
    }

    public void OnClick() {
        // enabled doubles as a busy flag: ShowShareSheet turns it off until the sheet has been
        // opened, so clicks in between are ignored.
        if (enabled) {
            if (ShareSheet.IsSupported()) {
                MainGame.instance.StartCoroutine(ShowShareSheet());
            }
            else {
                MainGame.instance.StartCoroutine(gameOverMenu.CaptureScreenShotToAlbum());
                gameObject.SetActive(false);
            }
        }
    }

    IEnumerator ShowShareSheet() {
        enabled = false;
        // The button sound is muted during the same busy period and turned back on afterwards.
        UIButtonSound buttonSound = GetComponent<UIButtonSound>();
        if (buttonSound != null) {
            buttonSound.enabled = false;
        }
        yield return MainGame.instance.StartCoroutine(gameOverMenu.CaptureScreenShotFile());

        if (gameOverMenu != null) {
            ShareSheet.shareItems(new string[] { gameOverMenu.screenshotPath, CreateDefaultCaption() + " " + LocalizationUtils.Get("FacebookPostAttachedURL") }, new string[] { "com.apple.UIKit.activity.PostToFacebook" });
            enabled = true;
            if (buttonSound != null) {
                buttonSound.enabled = true;
            }
        }
    }
    
    string CreateDefaultCaption() {
        // Distance is floored before it goes into the caption, so 812.7 becomes 812.
        LocalizationUtils.SetReplacementText("distance", Mathf.FloorToInt(MainGame.instance.distance).ToString());
        return LocalizationUtils.Get("Default Facebook Caption");
    }
}
