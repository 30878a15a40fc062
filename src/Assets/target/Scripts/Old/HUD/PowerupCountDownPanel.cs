/*
 * Shows an active powerup's icon and remaining time, sliding in from startPositionOffset to its
 * resting spot over one second. Update keeps the time current and hides the panel once the powerup
 * is missing or disabled.
 */
using Holoville.HOTween;
using UnityEngine;

public class PowerupCountDownPanel : MonoBehaviour
{
	public UILabel label;
	
	public Transform iconContainer;
	
	public Vector3 startPositionOffset = new Vector3(-170f, 0f, 0f);
	
	private ActivePowerup activePowerup;
	
	private Vector3 defaultLocalPosition;

	private void Awake()
	{
		// The resting position is captured before any slide-in offsets it.
		this.defaultLocalPosition = base.transform.localPosition;
	}
	
	public void ShowPowerup(ActivePowerup activePowerup)
	{
		this.activePowerup = activePowerup;
		Utils.GameObjectUtils.DestroyAllChildren(this.iconContainer);
		activePowerup.powerupDescription.CreateIcon(this.iconContainer);
		base.gameObject.SetActive(true);
		this.RefreshLabel();
		base.transform.localPosition = this.defaultLocalPosition + this.startPositionOffset;
		HOTween.To(base.transform, 1f, new TweenParms().Prop("localPosition", this.defaultLocalPosition).Ease(EaseType.EaseOutQuart));
	}
	
	private void RefreshLabel()
	{
		// Uses one decimal place, so 4.37 seconds shows as "4.4".
		this.label.text = this.activePowerup.GetTimeLeft().ToString("F1");
	}
	
	private void Update()
	{
		if (this.activePowerup == null || !this.activePowerup.enabled)
		{
			base.gameObject.SetActive(false);
		}
		else
		{
			this.RefreshLabel();
		}
	}
}
