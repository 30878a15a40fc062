using System.Collections;
using UnityEngine;
using Utils;

public class IntroScene : MonoBehaviour
{
	public string nextRootScene = "Scenes/MainMenuScene";

	private bool finished;

	private IEnumerator Start()
	{
		yield return StartCoroutine(GameObjectUtils.WaitForAnimationsToFinish(gameObject));
		Skip();
	}

	public void Skip()
	{
		if (!finished)
		{
			finished = true;
			Prefs.SetValue(BradevioGameConstants.PREF_INTRO_PLAYED, true);
			BradevioMainController.instance.SetRootScene(nextRootScene);
		}
	}
}
