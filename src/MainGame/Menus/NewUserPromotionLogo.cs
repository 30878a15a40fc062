/*
 * Downloads a logo image from a URL, puts it on the renderer's material and stretches the object's
 * x scale to match the image's aspect ratio. The texture and the material instance are destroyed
 * together with the object.
 */
using UnityEngine;

public class NewUserPromotionLogo : MonoBehaviour {

    public Renderer logoRenderer;

    Material logoMaterial;

    public void SetLogo(string url)
    {
        StartCoroutine(LoadLogo(url));
    }

    System.Collections.IEnumerator LoadLogo(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            logoMaterial = logoRenderer.material;
            var texture = www.texture;
            logoMaterial.mainTexture = texture;

            // Example: a 512x256 image gives 2, so a z scale of 1.5 sets x to 3.
            var aspectRatio = (float)texture.width / texture.height;

            var scale = gameObject.transform.localScale;
            scale.x = scale.z * aspectRatio;
            gameObject.transform.localScale = scale;
        }
        www.Dispose();
    }

    private void OnDestroy()
    {
        if (logoMaterial != null)
        {
            Destroy(logoMaterial.mainTexture);
            Destroy(logoMaterial);
        }
    }
}
