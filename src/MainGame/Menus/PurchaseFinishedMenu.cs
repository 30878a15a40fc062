/*
 * Shows a thank-you message followed by a localized line naming the added item; the
 * ItemDescription overload localizes the item name first.
 */
using UnityEngine;

public class PurchaseFinishedMenu : MenuElement
{
    public UILabel descriptionLabel;

    public void Show(ItemDescription purchasedItemDescription)
    {
        Show(Utils.LocalizationUtils.Get(purchasedItemDescription.name));
    }

    public void Show(string itemName)
    {
        Utils.LocalizationUtils.SetTempReplacementText("item", itemName);
        string itemHaveBeenAddedString = Utils.LocalizationUtils.Get("ItemHaveBeenAdded");
        descriptionLabel.text = Utils.LocalizationUtils.Get("ThankYou") + "\n" + itemHaveBeenAddedString;
        menuBase.Activate();
    }
}
