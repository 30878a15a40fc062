/*
 * Percentage upgrade named "FlightFill" that raises values by its parsed percentage.
 */
using UnityEngine;

public class FlightFillStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public FlightFillStatUpgradeDescription()
	{
	}
	
	public override string name
	{
		get { return "FlightFill"; }
	}
}
