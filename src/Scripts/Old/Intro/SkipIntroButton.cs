/*
 * On click, skips the intro of an IntroScene found through GameObjectUtils.FindComponentInParent,
 * if there is one.
 */
using UnityEngine;

public class SkipIntroButton : MonoBehaviour
{
	public void OnClick()
	{
		IntroScene introScene = Utils.GameObjectUtils.FindComponentInParent<IntroScene>(base.transform);
		if (introScene != null)
		{
			introScene.Skip();
		}
	}
}
