/*
 * Converts the local player's friend energy into energy for the penguin chosen in the selection
 * scene, showing the friend energy amount as the cost. With no friend energy the label shows the
 * empty message, and a click opens the send-requests menu instead, with this menu as the one to
 * return to.
 */
using UnityEngine;

public class ConvertEnergyButton : MenuElement
{
	public UILabel descriptionLabel;
	public UILabel costLabel;

	private void OnEnable()
	{
		if (MainController.instance.localPlayer.friendEnergy > 0)
		{
			descriptionLabel.text = Utils.LocalizationUtils.Get("RefillConvertMessage");
		}
		else
		{
			descriptionLabel.text = Utils.LocalizationUtils.Get("EmptyConvertMessage");
		}
		costLabel.text = MainController.instance.localPlayer.friendEnergy.ToString();
	}

	private void OnClick()
	{
		if (MainController.instance.localPlayer.friendEnergy > 0)
		{
			PenguinItem penguinItem = MainController.instance.localPlayer.FindItem(PlayerSelectionScene.instance.selectedPenguinDescription) as PenguinItem;
			penguinItem.ConvertFriendEnergy(MainController.instance.localPlayer);

			menuBase.Deactivate();
		}
		else
		{
			Menus.instance.sendRequestsMenu.Show(40001, menuBase);
		}
	}
}
