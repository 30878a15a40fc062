/*
 * Tells the SaveConflictMenu on this object or a parent to resolve the conflict with useLocal set
 * to true.
 */
using UnityEngine;

public class ResolveSaveConflictKeepLocalButton : MonoBehaviour
{
	private void OnClick()
	{
		SaveConflictMenu saveConflictMenu = Utils.GameObjectUtils.FindComponentInSelfAndParent<SaveConflictMenu>(gameObject);
		saveConflictMenu.ResolveConflict(true);
	}
}
