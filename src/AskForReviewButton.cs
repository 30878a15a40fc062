/*
 * Asks the current platform object to open its review page when clicked.
 */
using UnityEngine;

public class AskForReviewButton : MonoBehaviour
{
	public void OnClick()
	{
		MainController.instance.platform.OpenAskForReviewPage();
	}
}
