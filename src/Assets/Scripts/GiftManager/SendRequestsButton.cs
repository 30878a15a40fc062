/*
 * Forwards a click to the linked panel's Send, which sends to the checked friends.
 */
using UnityEngine;

public class SendRequestsButton : MonoBehaviour
{
    public SendRequestsPanel requestsPanel;

    private void OnClick()
    {
        requestsPanel.Send();
    }
}
