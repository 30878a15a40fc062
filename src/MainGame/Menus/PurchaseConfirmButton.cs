/*
 * On click, finds the PurchaseConfirmMenu among its parents and confirms it.
 */
using UnityEngine;

public class PurchaseConfirmButton : MonoBehaviour
{
    void OnClick()
    {
        PurchaseConfirmMenu purchaseConfirmMenu = Utils.GameObjectUtils.FindComponentInParent<PurchaseConfirmMenu>(transform);
        purchaseConfirmMenu.Confirm();
    }
}
