/*
 * Duration upgrade named "Flight" that adds its parsed seconds to values and uses the flight icon.
 */
using UnityEngine;

public class FlightStatUpgradeDescription : DurationStatUpgradeDescription
{
	public FlightStatUpgradeDescription()
	{
	}
	
	public override string name
	{
		get { return "Flight"; }
	}
	
	public override string iconPrefab
	{
		get { return "Icon/StatUpgradeFlight"; }
	}
}
