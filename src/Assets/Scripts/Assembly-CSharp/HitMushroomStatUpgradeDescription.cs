/*
 * Coin upgrade named "Hit Mushrooms" that adds its parsed coin count to values.
 */
using UnityEngine;

public class HitMushroomStatUpgradeDescription : CoinStatUpgradeDescription
{
	public HitMushroomStatUpgradeDescription()
	{
	}
	
	public override string 	name
	{
		get { return "Hit Mushrooms"; }
	}
}
