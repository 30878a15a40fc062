/*
 * On click, asks the selection scene to show the penguin to the left.
 */
using UnityEngine;

public class SelectLeftButton : MonoBehaviour
{
	private void OnClick()
	{
		PlayerSelectionScene.instance.SelectPenguinToTheLeft();
	}
}
