/*
 * Keeps a label showing the local player's friend energy as current/maximum, refreshed on each
 * FriendEnergyUpdated event.
 */
using Utils;
using UnityEngine;

public class FriendEnergyLabel : MonoBehaviour
{
	private UILabel label;

	private void Start()
	{
		label = GetComponent<UILabel>();

		Refresh();

		MainController.instance.localPlayer.FriendEnergyUpdated += OnFriendEnergyUpdated;
	}

	private void OnFriendEnergyUpdated()
	{
		Refresh();
	}

	private void Refresh()
	{
		label.text = MainController.instance.localPlayer.friendEnergy + "/" + BradevioGameConstants.MAX_FRIEND_ENERGY;
	}

	public void OnDestroy()
	{
		// Unsubscribes so the player's event stops calling into this destroyed label.
		MainController.instance.localPlayer.FriendEnergyUpdated -= OnFriendEnergyUpdated;
	}
}
