/*
 * Hides the tutorial UI at the end of the frame in which anything enters this trigger.
 */
using UnityEngine;
using System.Collections;

public class HideTutorialOnTriggerEnter : MonoBehaviour 
{
	public void OnTriggerEnter(Collider other)
	{
		MainGame.instance.StartCoroutine(HideTutorial());
	}

	IEnumerator HideTutorial()
	{
		yield return new WaitForEndOfFrame();
		MainGame.instance.HideTutorialUI();
	}
}
