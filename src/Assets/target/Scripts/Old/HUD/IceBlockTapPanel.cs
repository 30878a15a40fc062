/*
 * Tap target shown during a freeze: each press reports a tap to the FreezeMode passed to Show and
 * redraws its tap count.
 */
using System.Collections;
using UnityEngine;

public class IceBlockTapPanel : MonoBehaviour
{
	public UILabel countLabel;
	
	private FreezeMode freezeMode;

	private void OnDisable()
	{
		// Forgets the mode on disable, so each Show supplies a fresh one.
		this.freezeMode = null;
	}
	
	public void Show(FreezeMode freezeMode)
	{
		this.freezeMode = freezeMode;
		base.gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		base.StartCoroutine(this.StartHiding());
	}
	
	private IEnumerator StartHiding()
	{
		yield return null;
		base.gameObject.SetActive(false);
		yield break;
	}
	
	public void RefreshCount()
	{
		if (this.freezeMode != null)
		{
			this.countLabel.text = this.freezeMode.tapCount.ToString();
		}
	}
	
	private void OnPress(bool isDown)
	{
		if (isDown)
		{
			this.freezeMode.OnTapped();
			this.RefreshCount();
		}
	}
}
