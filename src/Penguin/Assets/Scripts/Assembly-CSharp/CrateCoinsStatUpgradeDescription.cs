/*
 * Multiplier upgrade named "Crate Coins" that scales values by its parsed multiplier.
 */
using UnityEngine;

public class CrateCoinsStatUpgradeDescription : MultiplierStatUpgradeDescription
{
	public CrateCoinsStatUpgradeDescription()
	{
	}
	
	public override string name
	{
		get { return "Crate Coins"; }
	}
}
