/*
 * Closes the extra-life popup without buying and tells MainGame the popup is finished.
 */
using UnityEngine;

public class ExtraLifePopupMenuCancelButton : MenuElement {
    void OnClick() {
        menuBase.Deactivate();
        MainGame.instance.OnExtraLifePopupCompleted();
    }
}
