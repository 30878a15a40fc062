/*
 * Takes a screenshot of the main camera plus only the Screenshot layer of the UI camera and saves
 * it to a temporary file. It then offers the file through the share sheet when supported, or
 * copies it to the photo album, and flashes the camera white. The UI camera's culling mask is
 * restored right after capture.
 */
using UnityEngine;
using Utils;

public class CustomizeScreenshotButton : MenuElement {
    public void OnClick() {
        Camera camera = NGUITools.FindCameraForLayer(MainController.instance.GetUILayer());
        int oldMask = camera.cullingMask;
        int layer = LayerMask.NameToLayer("Screenshot");
        camera.cullingMask = 1 << layer;

        Camera[] cameras = new Camera[]
        {
            Camera.main,
            camera
        };

        string screenshotPath = MainController.instance.platform.GetScreenshotPath("temp/screenshot.png");
        Capture.CaptureScreenshotToPath(cameras, screenshotPath);

        camera.cullingMask = oldMask;

        if (ShareSheet.IsSupported()) {
            ShareSheet.shareItems(new string[]{screenshotPath});
        }
        else {
            MainController.instance.platform.CopyImageToPhotoAlbum(screenshotPath, "Bradevio");
        }

        CameraUtils.FadeCamera(0.5f, Color.white, false);
    }
}
