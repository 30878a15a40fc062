/*
 * Coin upgrade named "Hit Obstacles" that adds its parsed coin count to values.
 */
using UnityEngine;
using Utils;

public class HitObstacleStatUpgradeDescription : CoinStatUpgradeDescription
{
	public HitObstacleStatUpgradeDescription()
	{
	}
	
	public override string 	name
	{
		get { return "Hit Obstacles"; }
	}
}
