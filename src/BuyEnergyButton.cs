/*
 * Buys energy for the penguin chosen in the selection scene, priced by the first entry of its
 * buyEnergyCost. OnEnable shows that price; a click opens a purchase confirmation when affordable,
 * otherwise the first not-enough-resource menu. The penguin item found on click is kept until the
 * confirmation callback, then cleared there or on disable.
 */
using UnityEngine;

public class BuyEnergyButton : MenuElement
{
	public Transform costIconContainer;
	public UILabel costLabel;

	private PenguinItem penguinItem;

	private void OnEnable()
	{
		MenuUtils.SetPrice(PlayerSelectionScene.instance.selectedPenguinDescription.buyEnergyCost.costs[0], costIconContainer, costLabel);
	}

	private void OnDisable()
	{
		penguinItem = null;
	}

	private void OnClick()
	{
		penguinItem = MainController.instance.localPlayer.FindItem(PlayerSelectionScene.instance.selectedPenguinDescription) as PenguinItem;
		if (penguinItem.penguinDescription.buyEnergyCost.CanAfford(MainController.instance.localPlayer))
		{
			string costText = Utils.LocalizationUtils.Get(penguinItem.penguinDescription.buyEnergyCost.costs[0].GetDescription(MainController.instance.localPlayer));
			Utils.LocalizationUtils.SetTempReplacementText("cost", costText);
			Menus.instance.purchaseConfirmMenu.Show(Utils.LocalizationUtils.Get("BuyHeartsConfirmation"), OnConfirm);
		}
		else
		{
			penguinItem.penguinDescription.buyEnergyCost.GotoFirstNotEnoughMenu(menuBase);
		}
	}

	private void OnConfirm(bool confirmed)
	{
		// The menu closes only when the player confirmed and the purchase succeeded.
		if (confirmed && penguinItem.TryToBuyEnergy(MainController.instance.localPlayer))
		{
			menuBase.Deactivate();
		}
		penguinItem = null;
	}
}
