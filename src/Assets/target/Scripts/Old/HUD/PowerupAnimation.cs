/*
 * Shows a powerup's localized name and icon while slowing the game to slowDownTimeScale for as
 * long as this object lives.
 */
using UnityEngine;
using Utils;

public class PowerupAnimation : MonoBehaviour
{
	public UILabel nameLabel;
	
	public Transform iconContainer;
	
	public float slowDownTimeScale = 0.08f;
	
	public void Start()
	{
		this.SetTimeScale(this.slowDownTimeScale);
	}
	
	public void OnDestroy()
	{
		this.SetTimeScale(1f);
	}
	
	public void SetPowerup(Powerups.PowerupDescription powerupDescription)
	{
		this.nameLabel.text = LocalizationUtils.Get(powerupDescription.name);
		GameObjectUtils.DestroyAllChildren(this.iconContainer);
		powerupDescription.CreateIcon(this.iconContainer);
	}
	
	public void SetTimeScale(float timeScale)
	{
		Time.timeScale = timeScale;
		// The fixed step scales with time, so physics runs as often per game second as it did
		// before.
		Time.fixedDeltaTime = MainController.instance.defaultFixedDeltaTime * timeScale;
		foreach (AnimationState animationState in base.animation)
		{
			// Using the inverse speed keeps this object's animations at real-time pace; at 0.08
			// they run 12.5 times faster.
			animationState.speed = 1f / timeScale;
		}
	}
}
