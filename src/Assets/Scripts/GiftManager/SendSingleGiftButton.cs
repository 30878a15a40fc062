/*
 * Per-friend button that sends gift id 40002 to an app user, or an invite to anyone else. The
 * sending flag ignores clicks until the send callback arrives. After each send or gift-sent event,
 * Refresh runs again and hides the button for app users who can no longer be sent to today.
 * SetRecipient must be called before the button is used.
 */
using UnityEngine;
using Social;

public class SendSingleGiftButton : MonoBehaviour
{
    public UILabel label;

    private GameUser recipient;
    private bool sending;

    private void OnDisable()
    {
        RemoveListener();
    }

    private void AddListener()
    {
        if (GameEventManager.instance != null)
        {
            GameEventManager.instance.GiftSentEvent += OnGiftSent;
        }
    }

    private void RemoveListener()
    {
        if (GameEventManager.instance != null)
        {
            GameEventManager.instance.GiftSentEvent -= OnGiftSent;
        }
    }

    private void OnGiftSent(int count)
    {
        RemoveListener();
        Refresh();
    }

    public void SetRecipient(GameUser recipient)
    {
        this.recipient = recipient;
        Refresh();
    }

    private void Refresh()
    {
        // Non-app users get only the Invite caption; the button's visibility is not changed for
        // them.
        if (recipient.isAppUser)
        {
            label.text = Utils.LocalizationUtils.Get("SendGift");
            gameObject.SetActive(GiftManager.instance.CanSendTo(40002, recipient.uid));
        }
        else
        {
            label.text = Utils.LocalizationUtils.Get("Invite");
        }
    }

    private void OnClick()
    {
        if (!sending)
        {
            sending = true;
            if (recipient.isAppUser)
            {
                // Removing first keeps at most one subscription, since removing a handler that is
                // not attached does nothing.
                RemoveListener();
                AddListener();
                GiftManager.instance.SendGift(40002, recipient.uid, OnSend);
            }
            else
            {
                GiftManager.instance.SendInvite(recipient.uid, OnSend);
            }
        }
    }

    private void OnSend(bool success)
    {
        sending = false;
        Refresh();
    }
}
