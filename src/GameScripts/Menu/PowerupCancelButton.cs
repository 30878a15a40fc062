/*
 * On click, cancels the linked powerup shop button's selection.
 */
using UnityEngine;

public class PowerupCancelButton : MonoBehaviour
{
	public PowerupShopButton powerupShopButton;
	
	public void OnClick()
	{
		this.powerupShopButton.Cancel();
	}
}
