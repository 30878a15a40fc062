/*
 * Duration upgrade named "Invincibility" that adds its parsed seconds to values and uses its own
 * icon prefab.
 */
using UnityEngine;

public class InvincibilityStatUpgradeDescription : DurationStatUpgradeDescription
{
	public InvincibilityStatUpgradeDescription()
	{
	}
	
	public override string name
	{
		get { return "Invincibility"; }
	}
	
	public override string iconPrefab
	{
		get { return "Icon/StatUpgradeInvincibility"; }
	}
}
