/*
 * Twitter share button on the game-over menu, hidden where Twitter is unsupported. It uses the
 * native tweet sheet with a captured screenshot file when that is available. Otherwise it renders
 * a screenshot into the in-game share menu. Both paths prefill a caption containing the floored
 * score.
 */
using UnityEngine;
using System.Collections;

public class TwitterShareButton : MenuElement
{
    private GameOverMenu _gameOverMenu;

    public GameOverMenu gameOverMenu
    {
        get
        {
            if (_gameOverMenu == null)
            {
                _gameOverMenu = Utils.GameObjectUtils.FindComponentInSelfAndParent<GameOverMenu>(transform);
            }
            return _gameOverMenu;
        }
    }

    private void Start()
    {
        gameObject.SetActive(TwitterAccess.IsSupported());
    }

    private void OnClick()
    {
        if (TwitterAccess.IsTweetSheetSupported() && TwitterAccess.CanUserTweet())
        {
            // Runs on MainController so the coroutine keeps going even if this button's object is
            // deactivated.
            MainController.instance.StartCoroutine(ShowTweetComposer());
        }
        else
        {
            MainController.instance.StartCoroutine(ShowShareMenu());
        }
    }

    private IEnumerator ShowTweetComposer()
    {
        yield return MainController.instance.StartCoroutine(gameOverMenu.CaptureScreenShotFile());

        // Removing before adding keeps a single handler across repeated taps. The handler removes
        // itself when the sheet finishes.
        TwitterAccess.tweetSheetCompleted -= OnTweetSheetCompleted;
        TwitterAccess.tweetSheetCompleted += OnTweetSheetCompleted;
        TwitterAccess.ShowTweetComposer(CreateDefaultCaption(), gameOverMenu.screenshotPath, Utils.LocalizationUtils.Get("TwitterPostAttachedURL"));
    }

    private void OnTweetSheetCompleted(bool success)
    {
        TwitterAccess.tweetSheetCompleted -= OnTweetSheetCompleted;
    }

    private IEnumerator ShowShareMenu()
    {
        yield return MainController.instance.StartCoroutine(gameOverMenu.RenderScreenshot());
        Menus.instance.twitterShareMenu.Show(gameOverMenu);
        Menus.instance.twitterShareMenu.SetRender(gameOverMenu.renderedTexture);
        Menus.instance.twitterShareMenu.SetCaption(CreateDefaultCaption());
    }

    private string CreateDefaultCaption()
    {
        // Example: a score of 1234.7 fills the points placeholder with 1234.
        Utils.LocalizationUtils.SetReplacementText("points", Mathf.FloorToInt(MainGame.instance.score).ToString());
        return Utils.LocalizationUtils.Get("Default Twitter Caption");
    }
}
