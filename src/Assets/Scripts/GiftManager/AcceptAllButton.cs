/*
 * Claims the linked inbox panel's gifts, passing its andSend flag, then deactivates this menu.
 */
using UnityEngine;

public class AcceptAllButton : MenuElement
{
    public InboxPanel inboxPanel;
    public bool andSend;

    private void OnClick()
    {
        inboxPanel.ClaimGifts(andSend);
        menuBase.Deactivate();
    }
}
