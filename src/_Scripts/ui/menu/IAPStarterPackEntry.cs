/*
 * Starter-pack version of the IAP entry. It shows the pack name, the cash amount from its first
 * item and an optional free extra item from its second. Next to its own price it shows the
 * formatted price of a linked IAP, found by linkedIAPId.
 */
using UnityEngine;

public class IAPStarterPackEntry : IAPShopEntry
{
    public UILabel nameLabel;
    public UILabel cashRewardLabel;
    public UILabel extraRewardLabel;
    public UILabel originalPriceLabel;
    public GameObject originalPriceLoadingAnimation;
    
    public IAPStarterPackDescription iapStartPackDescription
    {
        get { return iapDescription as IAPStarterPackDescription; }
    }
    
    public CashPackDescription cashPackDescription
    {
        // The first item description is expected to be a cash pack; otherwise this returns null.
        get { return iapDescription.itemDescriptions[0] as CashPackDescription; }
    }
    
    public override void RefreshItemSpecificUI()
    {
        nameLabel.text = Utils.LocalizationUtils.Get(iapDescription.name);
        cashRewardLabel.text = cashPackDescription.GetAmount().ToString();
        
        // A second item description turns on the "PlusItemFree" line, with that item's localized
        // name set as itemName.
        if (iapDescription.itemDescriptions.Count > 1)
        {
            extraRewardLabel.gameObject.SetActive(true);
            
            string itemName = Utils.LocalizationUtils.Get(iapDescription.itemDescriptions[1].name);
            // The temporary replacement is set just before the Get call that uses it.
            Utils.LocalizationUtils.SetTempReplacementText("itemName", itemName);
            extraRewardLabel.text = Utils.LocalizationUtils.Get("PlusItemFree");
        } else
        {
            extraRewardLabel.gameObject.SetActive(false);
        }
    }

    public override void RefreshPrice()
    {
        // The base call handles this pack's own price. The linked product's price below has its
        // own loading animation while it is missing.
        base.RefreshPrice();

        // linkedIAPId must resolve to a description, because its skuId is read without a null
        // check.
        IAPDescription linkedIAPDescription = DescriptionDatabase.FindDescription<IAPDescription>(iapStartPackDescription.linkedIAPId);
        PurchasableProduct linkedProduct = IAPManager.instance.FindPurchasableProduct(linkedIAPDescription.skuId);
        if (linkedProduct != null && linkedProduct.formattedPrice != null)
        {
            originalPriceLabel.gameObject.SetActive(true);
            originalPriceLabel.text = linkedProduct.formattedPrice;
            originalPriceLoadingAnimation.SetActive(false);
        } else
        {
            originalPriceLabel.gameObject.SetActive(false);
            originalPriceLoadingAnimation.SetActive(true);
        }
    }
}
