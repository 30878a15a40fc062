/*
 * Opens the send-requests menu for item id 40001, with this menu recorded as its previous one.
 */
using UnityEngine;

public class AskForGiftsButton : MenuElement
{
    private void OnClick()
    {
        Menus.instance.sendRequestsMenu.Show(40001, menuBase);
    }
}
