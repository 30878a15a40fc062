/*
 * Duration upgrade named "Magnet" that adds its parsed seconds to values and uses its own icon.
 */
using UnityEngine;

public class MagnetStatUpgradeDescription : DurationStatUpgradeDescription
{
	public MagnetStatUpgradeDescription()
	{
	}
	
	public override string name
	{
		get { return "Magnet"; }
	}
	
	public override string iconPrefab
	{
		get { return "Icon/StatUpgradeMagnet"; }
	}
}
