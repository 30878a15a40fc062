using System;
using UnityEngine;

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
