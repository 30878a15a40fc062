using UnityEngine;

public class StarterPackPopup : MenuElement
{
    public int lastChanceLevel = 6;

    IAPStarterPackDescription _starterPackDescription;

    public IAPStarterPackDescription starterPackDescription
    {
        get
        {
            if (_starterPackDescription == null)
            {
                _starterPackDescription = IAPManager.purchaseManager.FindIAPDescriptionWithType<IAPStarterPackDescription>();
            }

            return _starterPackDescription;
        }
    }

    void OnEnable()
    {
        if (starterPackDescription != null)
        {
            IAPPromoPopup iapPromo = GetComponent<IAPPromoPopup>();
            iapPromo.SetIAPDescription(starterPackDescription);
        }
    }

    public bool IsLastChance()
    {
        LocalPlayer localPlayer = MainController.instance.localPlayer;
        if (starterPackDescription != null && starterPackDescription.IsAvailableToPurchase() && localPlayer.CanLevelUp())
        {
            LevelDescription targetLevelDescription = LevelDatabase.GetLevel(localPlayer.exp);
            return localPlayer.level.level < lastChanceLevel && targetLevelDescription.level >= lastChanceLevel;
        }

        return false;
    }
}
