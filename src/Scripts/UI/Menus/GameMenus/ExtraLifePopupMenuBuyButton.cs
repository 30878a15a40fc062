/*
 * Buy button of the extra-life popup. It looks up the in-game extra-life description by a fixed id
 * and shows its first cost. On click, it either buys the item and ends the popup, or, when the
 * player cannot afford it, passes this popup to the cost's GotoFirstNotEnoughMenu.
 */
using Powerups;
using UnityEngine;

public class ExtraLifePopupMenuBuyButton : MenuElement {
    public Transform costIconContainer;
    public UILabel costLabel;
    public IngameExtraLifePowerupDescription inGameExtraLifeDescription;

    void Awake() {
        inGameExtraLifeDescription = DescriptionDatabase.FindDescription<IngameExtraLifePowerupDescription>(60014);
    }

    void OnEnable() {
        MenuUtils.SetPrice(inGameExtraLifeDescription.cost.costs[0], costIconContainer, costLabel);
    }

    void OnClick() {
        LocalPlayer localPlayer = MainController.instance.localPlayer;

        if (localPlayer.CanAffordItem(inGameExtraLifeDescription)) {
            localPlayer.PurchaseItem(inGameExtraLifeDescription, new SpendEventSource(SpendEventSourceType.IngameExtraLife));
            
            menuBase.Deactivate();
            MainGame.instance.OnExtraLifePopupCompleted();

            GameEventManager.instance.NotifyPurchasedIngameExtraLife();
        }
        else {
            inGameExtraLifeDescription.cost.GotoFirstNotEnoughMenu(menuBase);
        }
    }
}
