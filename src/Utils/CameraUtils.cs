using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
	public class CameraUtils
	{
		private static List<Camera> disabledCameras = new List<Camera>();

		public static Camera GetCameraForLayer(int layer)
		{
			return NGUITools.FindCameraForLayer(layer);
		}

		public static void FadeCamera(float duration, bool fadeOut)
		{
			FadeCamera(duration, new Color(0f, 0f, 0f), fadeOut);
		}

		public static void FadeCamera(float duration, Color color, bool fadeOut)
		{
			CameraFadeEffect.GetInstance().StartFade(duration, color, fadeOut);
		}

		public static void DisableAllCameras()
		{
			foreach (Camera camera in Camera.allCameras)
			{
				camera.enabled = false;
				disabledCameras.Add(camera);
			}
		}

		public static void EnableDisabledCameras()
		{
			foreach (Camera camera in disabledCameras)
			{
				if (camera != null)
				{
					camera.enabled = true;
				}
			}
			disabledCameras.Clear();
		}

		public static void ShakeCamera(Vector3 amount, float duration)
		{
			CameraShakeListener listener = CameraShakeListener.instance;
			if (listener != null)
			{
				listener.Shake(listener.transform, Mathf.CeilToInt(duration * 8f), amount, Vector3.zero, 0.1f, 16f * Mathf.PI, 0f);
			}
		}
	}
}
