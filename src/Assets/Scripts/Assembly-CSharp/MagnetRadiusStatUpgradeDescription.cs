/*
 * Multiplier upgrade named "Magnet Radius" that scales values by its parsed multiplier and has its
 * own icon prefab.
 */
using UnityEngine;

public class MagnetRadiusStatUpgradeDescription : MultiplierStatUpgradeDescription
{
	public MagnetRadiusStatUpgradeDescription()
	{
	}
	
	public override string name
	{
		get { return "Magnet Radius"; }
	}
	
	public override string iconPrefab
	{
		get { return "Icon/StatUpgradeMagnetRadius"; }
	}
}
