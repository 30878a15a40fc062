/*
 * Singleton camera for penguin selection; turning it on or off also calls MainController's
 * Visible_OfferCon or UnVisible_OfferCon, and nothing happens when no camera is attached.
 */
using UnityEngine;

public class PenguinSelectionCamera : Utils.SingletonBehaviour
{
	void Awake()
	{
		RegisterInstance();
	}

	private void OnDestroy()
	{
		RemoveInstance();
	}

	public static PenguinSelectionCamera instance
	{
		get { return GetInstance<PenguinSelectionCamera>(); }
	}

	public void SetCameraEnabled(bool enabled)
	{
		if (camera != null)
		{
			camera.enabled = enabled;

			if (enabled)
			{
				MainController.instance.Visible_OfferCon();
			}
			else
			{
				MainController.instance.UnVisible_OfferCon();
			}
		}
	}
}
