/*
 * A generic IAP item entry; its extra label is shown only for non-consumable purchases.
 */
using UnityEngine;

public class IAPItemEntry : IAPShopEntry
{
    public UILabel lastForeverLabel;

    public override void RefreshItemSpecificUI()
    {
        if (lastForeverLabel != null)
            lastForeverLabel.gameObject.SetActive(iapDescription.consumable == false);
    }
}
