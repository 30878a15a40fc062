/*
 * Each time it is enabled, shows the purchase button for item 60015 only if the player doesn't own
 * that item. When shown, its IAPItemEntry is wired to the store offer that grants the item;
 * otherwise the button deactivates itself.
 */
using UnityEngine;

public class BuyCoinDoublerButton : MonoBehaviour
{
	private void OnEnable()
	{
        Item.BaseItem playerItem = MainController.instance.localPlayer.FindItem(60015);
        if (playerItem == null)
        {
            IAPDescription iapDescription = IAPManager.purchaseManager.FindIAPDescriptionWithRewardItem(60015);
            IAPItemEntry itemEntry = GetComponent<IAPItemEntry>();
            itemEntry.SetIAP(iapDescription);
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
}
