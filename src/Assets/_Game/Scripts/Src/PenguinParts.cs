/*
 * Switches optional child objects of a penguin game object on or off by name. Each name is looked
 * up under the penguin's transform, and a name with no matching child is skipped silently.
 * HideAllExtraParts deactivates the fixed set of names in ALL_EXTRA_PARTS.
 */
using UnityEngine;
using Utils;

public class PenguinParts
{
	public static string VACUUM = "vacuum";
	public static string LADYBUG = "ladybug";
	public static string ROCKET = "rocket";
	public static string ROCKET2 = "rocket2";
	
	public static string[] ALL_EXTRA_PARTS = {VACUUM, LADYBUG, ROCKET, ROCKET2};
	
	public static void HideAllExtraParts(GameObject penguin)
	{
		foreach (string part in ALL_EXTRA_PARTS)
		{
			HidePart(penguin, part);
		}
	}

	public static void ShowPart(GameObject penguin, string partName)
	{
		setActiveOnPart(penguin, partName, true);
	}
	
	public static void HidePart(GameObject penguin, string partName)
	{
		setActiveOnPart(penguin, partName, false);
	}
	
	public static void SetPartsVisible(GameObject penguin, string[] partNames, bool visible)
	{
		for (int i = 0;i < partNames.Length;++i)
		{
			setActiveOnPart(penguin, partNames[i], visible);
		}
	}
	
	/// <summary>
	/// ShowPart, HidePart and SetPartsVisible all route through this helper.
	/// </summary>
	public static void setActiveOnPart(GameObject penguin, string partName, bool active)
	{
		GameObject partObject = GameObjectUtils.FindChildWithName(penguin.transform, partName);
		if (partObject != null)
		{
			partObject.SetActive(active);
		}
	}
}
