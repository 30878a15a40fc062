/*
 * Reacts once per enable to a player hit. Every hit spawns an impact particle at this object, and
 * normal hits also add screen splatters and send a splatter notification. Splatters are skipped
 * when the RemoveSnowStatUpgradeDescription value is non-zero or a RemoveInkPowerup is active.
 */
using UnityEngine;

public class ScreenSplatterOnPlayerImpact : MonoBehaviour 
{
	public GameObject screenSplatter;
	public GameObject impactParticle;

	public bool impacted;
	public int screenSplatterCount = 1;
	
	private void OnEnable()
	{
		this.impacted = false;
	}

	public void OnPlayerHit(ControllerColliderHit collision)
	{
		if (!this.impacted) 
		{
			this.impacted = true;

			if (this.screenSplatter != null 
				&& MainGame.instance.GetUpgradedValue<RemoveSnowStatUpgradeDescription>(0) == 0
				&& !MainGame.instance.playerController.HasActivePowerup<RemoveInkPowerup>())
			{
				for(int i =0; i < this.screenSplatterCount; i++)
				{
					// Each splatter lands at a random viewport point in the middle half of the
					// screen, from 0.25 to 0.75 on both axes.
					Vector2 position = new Vector2(Utils.RandomUtils.RangeFloat(0.25f, 0.75f), Utils.RandomUtils.RangeFloat(0.25f, 0.75f));
					GameObject splatter = MainGame.instance.InstantiateEffectGameObject(this.screenSplatter);
					MainController.instance.MoveToViewport(splatter, position);
				}
			}

			this.GenerateImpactParticle();

			GameEventManager.instance.NotifyScreenSplatter(collision);
		}
	}

	public void OnInvinciblePlayerHit(ControllerColliderHit collision)
	{
		if (!this.impacted) 
		{
			this.impacted = true;
			
			this.GenerateImpactParticle();
		}
	}

	private void GenerateImpactParticle()
	{
		if (this.impactParticle != null) 
		{
			GameObject particle = MainGame.instance.InstantiateEffectGameObject(this.impactParticle);
			particle.transform.position = this.transform.position;
		}
	}
}
