/*
 * Hides the panel at start if there is no active weekly challenge session or its first task is
 * already completed.
 */
using UnityEngine;

public class CollectiblePanel : MonoBehaviour
{
    private void Start()
    {
        ChallengeItem weeklyChallengeItem = ChallengeManager.instance.weeklyChallengeItem;
        if (weeklyChallengeItem == null || !weeklyChallengeItem.IsSessionActive() || weeklyChallengeItem.tasks[0].IsCompleted())
        {
            gameObject.SetActive(false);
        }
    }
}
