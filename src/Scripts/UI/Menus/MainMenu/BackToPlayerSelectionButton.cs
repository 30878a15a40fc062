/*
 * Returns to the player selection scene, optionally after the player confirms in the general
 * confirm dialog.
 */
using UnityEngine;
using Utils;

public class BackToPlayerSelectionButton : MenuElement {
    public bool showConfirmation;

    public void OnClick() {
        if (showConfirmation) {
            Menus.instance.generalConfirmMenu.Show(LocalizationUtils.Get("BackToMenuConfirmation"), OnConfirmed);
        }
        else {
            OnConfirmed(true);
        }
    }

    void OnConfirmed(bool confirmed) {
        if (confirmed) {
            // A refusal does nothing. On confirm, the root scene is switched and, when this button
            // belongs to a menu, that menu goes back.
            BradevioMainController.instance.SetRootScene("Scenes/PlayerSelectionScene");
            if (menuBase != null) {
                menuBase.BackToPreviousMenu();
            }
        }
    }
}
