/*
 * On click, asks the selection scene to show the penguin to the right.
 */
using UnityEngine;

public class SelectRightButton : MonoBehaviour
{
	private void OnClick()
	{
		PlayerSelectionScene.instance.SelectPenguinToTheRight();
	}
}
