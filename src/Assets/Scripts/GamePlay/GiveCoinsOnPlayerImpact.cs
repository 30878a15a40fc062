/*
 * Rewards coins once per enable when the player hits this object, invincible or not. The count is
 * the HitMushroomStatUpgradeDescription value rounded down, and nothing is given when that is
 * zero.
 */
using UnityEngine;

public class GiveCoinsOnPlayerImpact : MonoBehaviour
{
	public bool impacted;

	private void OnEnable()
	{
		this.impacted = false;
	}

	public void OnPlayerHit(ControllerColliderHit collision)
	{
		if (!this.impacted) 
		{
			this.impacted = true;
			GenerateCoins();
		}
	}

	public void OnInvinciblePlayerHit(ControllerColliderHit collision)
	{
		if (!this.impacted) 
		{
			this.impacted = true;
			GenerateCoins();
		}
	}

	private void GenerateCoins()
	{
		int coinCount = Mathf.FloorToInt(MainGame.instance.GetUpgradedValue<HitMushroomStatUpgradeDescription>(0));
		if (coinCount > 0)
		{
			MainGame.instance.RewardCoinsWithFlycons(coinCount);
		}
	}
}
