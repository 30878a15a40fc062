/*
 * Fills one inbox cell in one of two ways. From a reward it shows the reward's icon, its count and
 * the Gift caption. From a gift request it shows the request's icon prefab, how many users asked
 * and the Request caption.
 */
using UnityEngine;

public class RewardEntry : MonoBehaviour {
    public Transform iconContainer;
    public UILabel amountLabel;
    public UILabel typeLabel;

    public void Init(LootReward reward)
    {
        GameObject icon = reward.CreateIcon(iconContainer);
        if (icon != null)
        {
            // Moves the icon and all its children onto the UI layer. If there is no icon, the cell
            // is simply left without one.
            Utils.GameObjectUtils.SetLayerRecursively(icon, MainController.instance.GetUILayer());
        }

        amountLabel.text = reward.GetCount().ToString();
        typeLabel.text = Utils.LocalizationUtils.Get("Gift");
    }

    public void Init(GiftCollection request)
    {
        GameObject icon = Utils.GameObjectUtils.InstantiateGameObject(request.description.icon, iconContainer);
        if (icon != null)
        {
            Utils.GameObjectUtils.SetLayerRecursively(icon, MainController.instance.GetUILayer());
        }

        amountLabel.text = request.userIds.Count.ToString();
        typeLabel.text = Utils.LocalizationUtils.Get("Request");
    }
}
