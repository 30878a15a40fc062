/*
 * Shop row for a cash pack IAP. RefreshItemSpecificUI always sets the pack amount. For a
 * discounted IAP it also sets the default pack's amount, the extra discount texts and the expiry
 * time. It then shows or hides the promotion bar, sale and arrow sprites, with a promotion price,
 * depending on MainController's promotion date check.
 */
using UnityEngine;

public class CashShopEntry : IAPShopEntry
{
    public UILabel originalCashLabel;
    public UILabel[] extraDescriptionLabels;

    public UILabel expiryTimeLabel;
    public UILabel nameLabel;
    public GameObject descriptionPanel;
    public GameObject IconContainer;
    public UISprite PromotionBar;
    public UISprite PromotionSale;
    public UISprite PromotionArrow;
    public UILabel promitionLabel;

    public CashPackDescription cashPackDescription
    {
        get
        {            
            // Reads only the first item description, and gives null if that is not a
            // CashPackDescription.
            return iapDescription.itemDescriptions[0] as CashPackDescription;
        }
    }  
     
    public CashPackDescription defaultCashPackDescription
    {
        get
        {
            // When the IAP is discounted, the default pack's amount is shown as the original
            // amount.
            return iapDescription.defaultItemDescription[0] as CashPackDescription;
        }
    }  
    
    public override void RefreshItemSpecificUI()
    {
        bool promotion = MainController.instance.Promotion_Date_Check();

		nameLabel.text = cashPackDescription.GetAmount().ToString();

		if(descriptionPanel != null)
		{
			descriptionPanel.SetActive(iapDescription.description!=null);
		}

        if(iapDescription.isDiscounted)
        {
            IAPDiscountDescription discountDescription = iapDescription.iapDiscountDescription;
            
            if (originalCashLabel != null)
            {
                originalCashLabel.text = defaultCashPackDescription.GetAmount().ToString();
            }

            // Labels beyond the discount's descriptions are hidden: three labels and two
            // descriptions show labels 0 and 1 and hide label 2.
            if(extraDescriptionLabels != null)
            {
                for(int i=0; i<extraDescriptionLabels.Length; ++i)
                {
                    UILabel descriptionLabel = extraDescriptionLabels[i];

                    if (i < discountDescription.descriptions.Length)
                    {
                        descriptionLabel.gameObject.SetActive(true);
                        descriptionLabel.text = discountDescription.descriptions[i];
                    }
                    else
                    {
                        descriptionLabel.gameObject.SetActive(false);
                    }
                }
            }

            if(expiryTimeLabel != null)
            {
                // Remaining discount time is measured from DateTimeManager's Now and formatted in
                // short units before ExpiresInTime is looked up.
                Utils.LocalizationUtils.SetTempReplacementText("time", Utils.TimeUtils.GetTimeStringInDaysOrHoursOrMinutes(discountDescription.GetTimeToExpire(DateTimeManager.instance.Now), Utils.TimeUnitStringFormat.Short));
                expiryTimeLabel.text = Utils.LocalizationUtils.Get("ExpiresInTime");
            }
        }

        if (promotion)
        {
            this.PromotionBar.enabled = true;
            this.PromotionSale.enabled = true;
            this.PromotionArrow.enabled = true;
            // MainController computes the promotion price from the current pack amount.
            promitionLabel.text = MainController.instance.Get_PromotionPrice(cashPackDescription.GetAmount()).ToString();
        }
        else 
        {
            // Without a promotion, the icon container and the name label move to fixed positions
            // and the promotion text is cleared.
            this.IconContainer.transform.localPosition = new Vector3(-52.67511f, -65, 0);
            nameLabel.transform.localPosition = new Vector3(10, -65, 0) ;
            PromotionBar.enabled = false;
            PromotionSale.enabled = false;
            PromotionArrow.enabled = false;
            promitionLabel.text = string.Empty;
        }

		if(descriptionPanel != null)
		{
			descriptionPanel.SetActive(iapDescription.description!=null);
		}
    }
}
