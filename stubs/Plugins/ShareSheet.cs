// Stand-in for the native share-sheet and screenshot plug-in (ShareSheet, Capture): sharing is logged; a capture is a blank image.
using System.IO;
using UnityEngine;

public class ShareSheet
{
	public static bool IsSupported()
	{
		return true;
	}

	public static void shareItems(string[] items)
	{
		shareItems(items, null);
	}

	public static void shareItems(string[] items, string[] excludedActivityTypes)
	{
		Debug.Log("ShareSheet.shareItems: " + string.Join(" | ", items));
	}
}

public class Capture
{
	public static Texture2D CaptureScreenshot(Camera[] cameras)
	{
		return new Texture2D(Screen.width, Screen.height);
	}

	public static void CaptureScreenshotToPath(Camera[] cameras, string path)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, CaptureScreenshot(cameras).EncodeToPNG());
	}
}
