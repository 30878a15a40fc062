/*
 * Share screen holding a screenshot and an editable caption. SetRender shows a texture on the
 * renderer and resizes the renderer to the texture's aspect ratio. Each resize starts from the
 * renderer's first recorded scale and position, so repeated resizes don't compound. Callers can
 * wait on WaitUntilScreenshotTextureExists until a texture has been set.
 */
using UnityEngine;
using System.Collections;

public class ShareMenu : MenuElement
{
    public UIInput captionInput;
    public UnityEngine.Texture2D screenshotTexture;
    public Renderer screenshotRenderer;
    private Vector3 originalScale;
    private Vector3 originalPosition;

    public GameOverMenu gameOverMenu { get; private set; }

    public void Show(GameOverMenu gameOverMenu)
    {
        this.gameOverMenu = gameOverMenu;
        menuBase.Activate();
    }

    public void SetRender(Texture2D texture)
    {
        // A zero scale means the originals have not been recorded yet.
        if (originalScale.Equals(Vector3.zero))
        {
            originalScale = screenshotRenderer.transform.localScale;
            originalPosition = screenshotRenderer.transform.localPosition;
        }
        screenshotTexture = texture;
        screenshotRenderer.material.mainTexture = texture;

        ScaleToFitTextureAspectRatio(screenshotRenderer.transform, screenshotTexture);
    }

    private void ScaleToFitTextureAspectRatio(Transform transformToScale, Texture texture)
    {
        Vector3 scale = originalScale;
        Vector3 position = originalPosition;
        // x and z act as width and height. Example: a 480x800 texture with an original z of 10
        // gets x 6 and shifts left by 3; an 800x480 texture with an original x of 10 gets z 6.
        if (texture.height > texture.width)
        {
            scale.x = originalScale.z * texture.width / texture.height;
            position.x = -scale.x / 2.0f;

        }
        else
        {
            scale.z = originalScale.x * texture.height / texture.width;
        }
        transformToScale.localPosition = position;
        transformToScale.localScale = scale;
    }

    public IEnumerator WaitUntilScreenshotTextureExists()
    {
        while (screenshotTexture == null)
        {
            yield return null;
        }
    }

    public string GetCaption()
    {
        return captionInput.text;
    }

    public void SetCaption(string captionText)
    {
        captionInput.text = captionText;
    }

    public void SetDefaultCaption(string defaultText)
    {
        // Text the input shows while it is empty.
        captionInput.defaultText = defaultText;
    }
}
