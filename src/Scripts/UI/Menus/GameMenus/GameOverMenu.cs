/*
 * Shows the end-of-run results and produces the screenshot used by the share buttons. Start fills
 * the score labels and picks the high-score or normal container, and each enable rebuilds the
 * penguin and optional helper models. RenderScreenshot swaps the screen into a photo layout,
 * captures the main and UI cameras into renderedTexture, and restores the layout.
 * CaptureScreenShotFile writes that texture as a PNG to screenshotPath once, and
 * CaptureScreenShotToAlbum builds on it. The texture is kept for the menu's lifetime and destroyed
 * with it.
 */
using System.Collections;
using UnityEngine;
using Utils;

public class GameOverMenu : MonoBehaviour {
    public UILabel totalScoreLabel;
    public UILabel distanceScoreLabel;
    public UILabel starScoreLabel;
    public UILabel bonusScoreLabel;
    public UILabel goldLabel;
    public Transform penguinContainer;
    public Transform helperContainer;
    public GameObject highScoreContainer;
    public GameObject normalScoreContainer;
    public GameObject photoLayout;
    public GameObject[] hideGameObjects;

    /// <summary>
    /// Set after the first write, so later requests reuse the same file.
    /// </summary>
    bool screenshotFileCreated;
    public string screenshotPath;
    public Texture2D renderedTexture;

    public void Start() {
        screenshotPath = MainController.instance.platform.GetScreenshotPath("temp/screenshot.png");

        // Values are floored, so 1234.9 shows as 1234.
        totalScoreLabel.text = Mathf.FloorToInt(MainGame.instance.score).ToString();
        distanceScoreLabel.text = Mathf.FloorToInt(MainGame.instance.distance).ToString();
        starScoreLabel.text = Mathf.FloorToInt(MainGame.instance.starScore).ToString();
        bonusScoreLabel.text = Mathf.FloorToInt(MainGame.instance.bonusScore).ToString();
        goldLabel.text = Mathf.FloorToInt(MainGame.instance.coins).ToString();

        // Only a score strictly above the previous high counts; an equal score shows the normal
        // container.
        bool isHighScore = MainGame.instance.score > MainGame.instance.prevHighScore;
        highScoreContainer.SetActive(isHighScore);
        normalScoreContainer.SetActive(!isHighScore);

        GiftManager.instance.CheckForGifts(MainController.instance.facebookSocialPlatformManager, DateTimeManager.instance.Now);

        ReviewAppPopup.toShow = true;
    }

    void AddCharacters() {
        AddMainCharacter(MainGame.instance.selectedPenguin.penguinDescription);
        if (MainGame.instance.selectedSupportCharacter != null) {
            AddHelper(MainGame.instance.selectedSupportCharacter.supportCharacterDescription);
        }
    }

    void AddMainCharacter(PenguinDescription penguinDescription) {
        GameObject selectionPenguinGameObject = GameObjectUtils.InstantiateGameObject(penguinDescription.selectionPenguinName, penguinContainer);
        penguinDescription.SetupPenguinParts(selectionPenguinGameObject);
        // The layer is copied from the container, so the camera drawing that container also
        // renders the model.
        GameObjectUtils.SetLayerRecursively(selectionPenguinGameObject.transform, penguinContainer.gameObject.layer);
        // Plays the wave once, with the run animation queued after it.
        selectionPenguinGameObject.animation.Play("wave");
        selectionPenguinGameObject.animation.PlayQueued("SelectionPenguinRun");
    }

    void AddHelper(SupportCharacterDescription helperDescription) {
        GameObject selectionHelperGameObject = GameObjectUtils.InstantiateGameObject(helperDescription.selectionPrefab, helperContainer);
        GameObjectUtils.SetLayerRecursively(selectionHelperGameObject.transform, helperContainer.gameObject.layer);
    }

    void OnEnable() {
        // Removing first keeps a re-enable from adding a second set of models.
        RemoveCharacters();
        AddCharacters();
    }

    void OnDisable() {
        RemoveCharacters();
    }

    void RemoveCharacters() {
        GameObjectUtils.DestroyAllChildren(penguinContainer);
        GameObjectUtils.DestroyAllChildren(helperContainer);
    }

    public IEnumerator RenderScreenshot() {
        // Renders only once; later calls wait one frame and leave the cached texture in place.
        if (renderedTexture == null) {
            SetupScene();
            Camera uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
            Camera[] cameras = new Camera[]
            {
                Camera.main,
                uiCamera
            };
		
            // Waits until the frame showing the photo layout has been rendered before reading it
            // back.
            yield return new WaitForEndOfFrame();
            renderedTexture = Capture.CaptureScreenshot(cameras);
            RestoreScene();
        }
        else {
            yield return null;
        }
    }

    void SetupScene() {
        foreach (GameObject gameObject in hideGameObjects) {
            gameObject.SetActive(false);
        }
        Menus.instance.resourcePanel.SetActive(false);
        photoLayout.SetActive(true);
    }

    void RestoreScene() {
        foreach (GameObject gameObject in hideGameObjects) {
            gameObject.SetActive(true);
        }
        Menus.instance.resourcePanel.SetActive(true);
        photoLayout.SetActive(false);
    }

    public IEnumerator CaptureScreenShotFile() {
        if (!screenshotFileCreated) {
            // Ensures renderedTexture exists before it is encoded.
            yield return MainController.instance.StartCoroutine(RenderScreenshot());
            byte[] imageBytes = renderedTexture.EncodeToPNG();
            SSFile.WriteAllBytes(screenshotPath, imageBytes);
            screenshotFileCreated = true;
        }

    }

    public IEnumerator CaptureScreenShotToAlbum() {
        yield return MainController.instance.StartCoroutine(CaptureScreenShotFile());
        MainController.instance.platform.CopyImageToPhotoAlbum(screenshotPath, "Bradevio");
        yield return new WaitForEndOfFrame();
        MainController.instance.platform.ShowNativeAlert(null, LocalizationUtils.Get("ScreenshotSavedToPhotoAlbum"), new string[] { LocalizationUtils.Get("OK") });
    }

    void OnDestroy() {
        if (renderedTexture != null) {
            // Textures made at runtime are not released with the menu, so the cached one is
            // destroyed explicitly.
            Destroy(renderedTexture);
            renderedTexture = null;
        }
    }
}
