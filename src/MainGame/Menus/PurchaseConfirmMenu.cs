/*
 * Confirmation dialog that shows a text and reports the player's choice through a callback.
 * Confirm sets the result to true before deactivating. OnDisable passes the result to the callback
 * and then resets both the result and the callback.
 */
using UnityEngine;
using System;

public class PurchaseConfirmMenu : MenuElement
{
    public UILabel descriptionLabel;

    Action<bool> OnFinished;
    bool confirmed = false;

    public void Show(ItemDescription itemDescription, Action<bool> OnFinished)
    {
        string itemName = Utils.LocalizationUtils.Get(itemDescription.name);
        // Only the first cost entry is described.
        string costDescription = Utils.LocalizationUtils.Get(itemDescription.cost.costs[0].GetDescription(MainController.instance.localPlayer));

        confirmed = false;

        // The replacement texts must be set before Get, so that BuyItemForCost fills in this item
        // and cost.
        Utils.LocalizationUtils.SetTempReplacementText("item", itemName);
        Utils.LocalizationUtils.SetTempReplacementText("cost", costDescription);
        string text = Utils.LocalizationUtils.Get("BuyItemForCost");
        Show(text, OnFinished);
    }

    public void Show(string text, Action<bool> OnFinished)
    {
        this.OnFinished = OnFinished;
        descriptionLabel.text = text;
        menuBase.Activate();
    }

    public void Confirm()
    {
        confirmed = true;
        menuBase.Deactivate();
    }

    void OnDisable()
    {
        if (OnFinished != null)
        {
            OnFinished(confirmed);
        }

        confirmed = false;
        OnFinished = null;
    }
}
