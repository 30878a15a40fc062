using System;
using UnityEngine;
using Utils;

public class ActivePowerup : MonoBehaviour
{
	public Powerups.PowerupDescription powerupDescription;

	[NonSerialized]
	public PowerupAnimation powerupStartAnimation;

	protected MonsterController playerController;
	private float duration;
	private float timeLeft;
	private bool countDownStarted;

	protected void Awake()
	{
		playerController = GetComponent<MonsterController>();
		if (powerupDescription == null)
		{
			enabled = false;
		}
	}

	public void Activate(Powerups.PowerupDescription powerupDescription)
	{
		Finish();
		this.powerupDescription = powerupDescription;
		powerupStartAnimation = null;
		countDownStarted = false;
		duration = GetDuration();
		Reset();
		enabled = true;
		StartPowerup();
	}

	public void Reset()
	{
		timeLeft = duration;
	}

	public float GetTimeLeft()
	{
		return timeLeft;
	}

	public void Finish()
	{
		if (enabled)
		{
			enabled = false;
			FinishPowerup();
		}
	}

	protected virtual float GetDuration()
	{
		return powerupDescription.GetDuration();
	}

	protected virtual void StartPowerup()
	{
	}

	protected virtual void UpdatePowerup()
	{
	}

	protected virtual void FinishPowerup()
	{
	}

	protected void Update()
	{
		if (playerController.IsDead())
		{
			return;
		}

		UpdatePowerup();

		if (powerupStartAnimation != null || powerupDescription.IsPermanent())
		{
			return;
		}

		if (!countDownStarted)
		{
			countDownStarted = true;
			if (timeLeft > 0f)
			{
				MainGame.instance.powerupCountDownPanel.ShowPowerup(this);
			}
		}

		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
		{
			timeLeft = 0f;
			Finish();
		}
	}
}

public class GiantPowerup : ActivePowerup
{
	public float giantScale = 2f;
	private Vector3 defaultScale;

	protected override void StartPowerup()
	{
		playerController.invincible = true;
		defaultScale = playerController.penguinContainer.localScale;
		playerController.penguinContainer.localScale = defaultScale * giantScale;
	}

	protected override void FinishPowerup()
	{
		playerController.invincible = false;
		playerController.penguinContainer.localScale = defaultScale;
	}

	private void OnImpactDestroy()
	{
		int coins = Mathf.FloorToInt(MainGame.instance.GetUpgradedValue<HitObstacleStatUpgradeDescription>(0));
		if (coins > 0)
		{
			MainGame.instance.RewardCoinsWithFlycons(coins);
		}
	}
}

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

public class RocketPowerup : ActivePowerup
{
	public float speed = 40f;
	public float height = 6f;

	protected override float GetDuration()
	{
		return (powerupDescription as Powerups.RocketPowerupDescription).GetDistance() / speed;
	}

	protected override void StartPowerup()
	{
		playerController.enabled = false;
		playerController.SetLayer(MainGame.instance.noCollisionLayer);
		playerController.rocket.SetActive(true);
		RocketCamera rocketCamera = Camera.main.GetComponent<RocketCamera>();
		if (rocketCamera != null)
		{
			rocketCamera.enabled = true;
		}
	}

	protected override void UpdatePowerup()
	{
		MainGame mainGame = MainGame.instance;
		Transform playerTransform = playerController.cachedTransform;
		Vector3 position = playerTransform.position;
		Vector3 forward = mainGame.currentTrackSection.GetForwardVectorAtPoint(position, speed * Time.deltaTime);
		forward.y = 0f;
		forward = forward.normalized;
		position += forward * speed * Time.deltaTime;
		position.y = Mathf.Lerp(position.y, mainGame.GetCurrentTrackCameraHeightAtPosition(position) + height, 2f * Time.deltaTime);
		playerTransform.position = position;
		playerTransform.forward = forward;
	}

	protected override void FinishPowerup()
	{
		playerController.rocket.SetActive(false);
		playerController.SetLayer(MainGame.instance.playerLayer);
		playerController.enabled = true;
		if (MainGame.instance.cameraBehaviour is RocketCamera)
		{
			MainGame.instance.SetCameraBehaviour<MonsterChaseCamera>();
		}
	}
}

public class DoubleJumpPowerup : ActivePowerup
{
	protected override void UpdatePowerup()
	{
		if (playerController.jumpCount < 2)
		{
			playerController.jumpCount = 2;
		}
	}

	protected override void FinishPowerup()
	{
		playerController.Restart();
	}
}

public class LessIciclePowerup : ActivePowerup
{
	public Powerups.LessIciclePowerupDescription lessIciclePowerupDescription
	{
		get { return powerupDescription as Powerups.LessIciclePowerupDescription; }
	}
}

public class FishFrenzyPowerup : ActivePowerup
{
}

public class RemoveInkPowerup : ActivePowerup
{
}

public class ExtraLifePowerup : ActivePowerup
{
}
