/*
 * Shows progress on the weekly challenge's first task as current/max. The label is hidden when no
 * challenge session is active, and it updates on each token pickup. Start also places the task's
 * icon in iconContainer.
 */
using UnityEngine;

public class CollectibleLabel : MonoBehaviour
{    
    public Transform iconContainer;

    private UILabel label;

    private void Start()
    {
        label = GetComponent<UILabel>();
        GameEventManager.instance.TokenPickupEvent += OnTokenPickupEvent;
        RefreshTokens();
                
        // Clears old icons so that only the current challenge's icon remains.
        Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
        ChallengeItem weeklyChallengeItem = ChallengeManager.instance.weeklyChallengeItem;
        if (weeklyChallengeItem != null && weeklyChallengeItem.IsSessionActive())
        {
            weeklyChallengeItem.tasks[0].description.CreateIcon(iconContainer);
        }
    }

    private void OnTokenPickupEvent()
    {
        RefreshTokens();
    }

    private void RefreshTokens()
    {
        ChallengeItem weeklyChallengeItem = ChallengeManager.instance.weeklyChallengeItem;
        if (weeklyChallengeItem != null && weeklyChallengeItem.IsSessionActive())
        {
            label.gameObject.SetActive(true);
            // Example: 10 tokens picked up this run plus 47 stored, with a max of 50, gives 57,
            // which is clamped to show 50/50. If the first task is not a CollectibleTask, max
            // stays 0.
            int currentValue = MainGame.instance.tokens;
            int maxValue = 0;
            CollectibleTask task = weeklyChallengeItem.tasks[0] as CollectibleTask;
            if (task != null)
            {
                currentValue += task.GetCurrentValue();
                maxValue = task.GetMaxValue();
            }
            currentValue = Mathf.Min(currentValue, maxValue);
            label.text = currentValue + "/" + maxValue;
        }
        else
        {
            label.gameObject.SetActive(false);
        }
    }

    public void OnDestroy()
    {
        // The event manager may already be gone when this object is destroyed.
        if (GameEventManager.instance != null)
        {
            GameEventManager.instance.TokenPickupEvent -= OnTokenPickupEvent;
        }
    }
}
