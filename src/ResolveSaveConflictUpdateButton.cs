/*
 * Tells the SaveConflictMenu on this object or a parent to resolve the conflict with useLocal set
 * to false.
 */
using UnityEngine;

public class ResolveSaveConflictUpdateButton : MonoBehaviour
{
	private void OnClick()
	{
		SaveConflictMenu saveConflictMenu = Utils.GameObjectUtils.FindComponentInSelfAndParent<SaveConflictMenu>(gameObject);
		saveConflictMenu.ResolveConflict(false);
	}
}
