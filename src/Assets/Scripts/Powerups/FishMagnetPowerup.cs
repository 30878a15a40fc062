using UnityEngine;
using Utils;

public class FishMagnetPowerup : ActivePowerup
{
	private FishMagnetPickupModifier pickupModifier;

	protected override void StartPowerup()
	{
		pickupModifier = new FishMagnetPickupModifier(this);
		MainGame.instance.fishPickupGenerator.pickupModifiers.Add(pickupModifier);
		SetFishMagnetEffectOnActivePickups(true);
	}

	protected override void FinishPowerup()
	{
		MainGame.instance.fishPickupGenerator.pickupModifiers.Remove(pickupModifier);
		SetFishMagnetEffectOnActivePickups(false);
	}

	private void SetFishMagnetEffectOnActivePickups(bool active)
	{
		for (int i = 0; i < Pickup.allActivePickups.Count; i++)
		{
			SetFishMagnetEffect(Pickup.allActivePickups[i].gameObject, active);
		}
	}

	public void SetFishMagnetEffect(GameObject pickup, bool active)
	{
		FishMagnetEffect fishMagnetEffect = pickup.GetComponentInChildren<FishMagnetEffect>();
		if (active && fishMagnetEffect == null)
		{
			GameObject effectObject = GameObjectUtils.CreateGameObject("FishMagnetEffect", pickup.transform);
			effectObject.layer = pickup.layer;
			SphereCollider sphereCollider = effectObject.AddComponent<SphereCollider>();
			sphereCollider.isTrigger = true;
			sphereCollider.radius = (powerupDescription as Powerups.FishMagnetPowerupDescription).radius;
			fishMagnetEffect = effectObject.AddComponent<FishMagnetEffect>();
		}
		if (fishMagnetEffect != null)
		{
			fishMagnetEffect.collider.enabled = active;
			fishMagnetEffect.enabled = active;
		}
	}
}
