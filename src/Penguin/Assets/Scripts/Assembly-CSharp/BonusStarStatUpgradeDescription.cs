/*
 * Duration upgrade named "Bonus Stars" that adds its parsed seconds to values.
 */
using UnityEngine;

public class BonusStarStatUpgradeDescription : DurationStatUpgradeDescription
{
	public BonusStarStatUpgradeDescription()
	{
	}
	
	public override string 	name
	{
		get { return "Bonus Stars"; }
	}
}
