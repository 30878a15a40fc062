/*
 * Shows one penguin's price and, on click, buys it if the player doesn't own it yet and can afford
 * it; otherwise it opens the first not-enough-resource menu. For time-limited penguins it also
 * shows the last day the penguin is sold, built from localized month and day replacement texts.
 * SetPenguinDescription must run before any click, and after a purchase the enclosing
 * PenguinSelectionMenu is told the penguin is unlocked.
 */
using System;
using UnityEngine;

public class BuyPenguinButton : MenuElement
{
	public UILabel costLabel;
	public Transform costIconContainer;
	public UILabel timeLimitedLabel;
	public GameObject timeLimitedLabelContainer;

	private PenguinDescription penguinDescription;

	public void SetPenguinDescription(PenguinDescription penguinDescription)
	{
		this.penguinDescription = penguinDescription;
		MenuUtils.SetPrice(penguinDescription, costIconContainer, costLabel);
		RefreshTimeLimitedLabel();
	}

	private void RefreshTimeLimitedLabel()
	{
		if (timeLimitedLabel != null && penguinDescription != null)
		{
			if (penguinDescription.IsTimeLimited())
			{
				timeLimitedLabelContainer.SetActive(true);
				// The shown date is one day before the shop expiry; an expiry on the 10th displays
				// the 9th.
				DateTime endTime = penguinDescription.GetShopExpireDate(DateTime.Now).AddDays(-1);
				Utils.LocalizationUtils.SetReplacementText("date", GetDateString(endTime));
				timeLimitedLabel.text = Utils.LocalizationUtils.Get("OnlyAvailableUntilDate");
			}
			else
			{
				timeLimitedLabelContainer.SetActive(false);
			}
		}
	}

	private string GetDateString(DateTime date)
	{
		Utils.LocalizationUtils.SetReplacementText("month", Utils.LocalizationUtils.Get("Month" + date.Month));
		Utils.LocalizationUtils.SetReplacementText("day", date.Day.ToString());
		// The month and day replacements must be set before the "Date" template that uses them is
		// fetched.
		return Utils.LocalizationUtils.Get("Date");
	}

	public void OnClick()
	{
		if (!MainController.instance.localPlayer.OwnsItem(penguinDescription))
		{
			if (MainController.instance.localPlayer.CanAffordItem(penguinDescription))
			{
				MainController.instance.localPlayer.PurchaseItem(penguinDescription, new SpendEventSource(SpendEventSourceType.Others));
				GameEventManager.instance.NotifyPurchasedPenguin(penguinDescription);

				// The button must sit under a PenguinSelectionMenu, which is told about the
				// unlock.
				PenguinSelectionMenu penguinSelectionMenu = Utils.GameObjectUtils.FindComponentInParent<PenguinSelectionMenu>(transform);
				penguinSelectionMenu.OnPenguinUnlocked(penguinDescription);
			}
			else
			{
				penguinDescription.cost.GotoFirstNotEnoughMenu(menuBase);
			}
		}
	}
}
