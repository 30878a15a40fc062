/*
 * Popup for the IAP whose reward item id is 60015; that IAP is looked up once and cached. On
 * enable, the popup hands the IAP to the sibling IAPPromoPopup.
 */
using UnityEngine;

public class CoinDoublerPopup : MenuElement
{
    IAPDescription _coinDoublerDescription;

    public IAPDescription coinDoublerDescription
    {
        get
        {
            if(_coinDoublerDescription == null)
            {
                _coinDoublerDescription = IAPManager.purchaseManager.FindIAPDescriptionWithRewardItem(60015);
            }

            return _coinDoublerDescription;
        }
    }

    void OnEnable()
    {
        IAPPromoPopup iapPromo = GetComponent<IAPPromoPopup>();
        iapPromo.SetIAPDescription(coinDoublerDescription);
    }

    public bool ShouldAutoShow()
    {
        if(coinDoublerDescription.IsAvailableToPurchase() && MainController.instance.localPlayer.CanLevelUp())
        {
            LevelDescription targetLevelDescription = LevelDatabase.GetLevel(MainController.instance.localPlayer.exp);
            // Auto-shows only when the pending level-up crosses from below 6 to 6 or above: level
            // 5 with enough exp for level 7 qualifies, and level 6 does not.
            if(MainController.instance.localPlayer.level.level < 6 && targetLevelDescription.level >= 6)
            {
                return true;
            }
        }

        return false;
    }
}
