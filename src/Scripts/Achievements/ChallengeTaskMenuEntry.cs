/*
 * Shows one challenge task with its description, progress, icon and first reward, and pays out
 * claimable rewards with an animation. SetChallengeTask fills the row right after instantiation,
 * before Start runs. Start then creates the rewardlet loot rewards, and a coroutine applies them
 * one by one, each with a flying icon. OnDisable applies any rewards the animation had not yet
 * reached, so disabling the row mid-animation does not skip them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChallengeTaskMenuEntry : MonoBehaviour
{
    public UILabel descriptionLabel;
    public UILabel progressLabel;
    public LoadingBar progressBar;
    public Transform iconContainer;

    public Transform rewardIconContainer;
    public UILabel rewardCountLabel;

    public GameObject completeTick;

    public GameObject lettersContainer;
    public UILabel lettersLabel;

    public ChallengeTask challengeTask;
    public ChallengeItem challengeItem;

    List<LootReward> lootRewards;

    void OnDisable()
    {
        RemoveAllIcons();
        if(lootRewards != null)
        {            
            foreach (LootReward leftOverLootReward in lootRewards.ToArray())
            {
                MainController.instance.localPlayer.ApplyLootReward(leftOverLootReward);
            }
        }
    }

    void Start()
    {
        if(challengeTask.CanClaimLoots())
        {
            lootRewards = challengeTask.CreateRewardletLootRewards(MainController.instance.localPlayer, challengeItem);
            if (lootRewards != null)
            {
                StartCoroutine(StartLootFlyIcons());
            }
        }
    }

    void RemoveAllIcons()
    {
        Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
        Utils.GameObjectUtils.DestroyAllChildren(rewardIconContainer);
    }

    public void SetChallengeTask(ChallengeTask challengeTask, ChallengeItem challengeItem)
    {
        this.challengeTask = challengeTask;
        this.challengeItem = challengeItem;
        descriptionLabel.text = Utils.LocalizationUtils.Get(challengeTask.description.name);

        // The ratio is clamped to 1: 7 of 5 gives 1, and 3 of 5 gives 0.6.
        progressBar.SetProgress(Mathf.Min(1, (float)challengeTask.GetCurrentValue() / challengeTask.GetMaxValue()), false);

        RefreshReward();
        RefreshLetterTaskUI();
    }

    void RefreshReward()
    {
        RemoveAllIcons();

        challengeTask.description.CreateIcon(iconContainer);

        // Unclaimed loot shows the first reward's icon and count and hides the tick. Claimed loot
        // hides the count and shows the tick. A task with no loots only hides the count.
        if (!challengeTask.lootsClaimed && challengeTask.loots != null)
        {
            LootReward reward = challengeTask.loots.rewards[0];
            reward.CreateIcon(rewardIconContainer);

            rewardCountLabel.gameObject.SetActive(true);
            rewardCountLabel.text = reward.GetCount().ToString();
            if (completeTick != null)
            {
                completeTick.SetActive(false);
            }
        }
        else
        {
            rewardCountLabel.gameObject.SetActive(false);
            if (completeTick != null && challengeTask.lootsClaimed)
            {
                completeTick.SetActive(true);
            }            
        }
    }

    void RefreshLetterTaskUI()
    {
        // Letter-collecting tasks show coloured letters instead of the progress text.
        CollectLetterTask collectLetterTask = challengeTask as CollectLetterTask;
        if (collectLetterTask != null)
        {
            lettersContainer.SetActive(true);
            lettersLabel.text = collectLetterTask.CreateColoredTextForLabel();

            progressLabel.gameObject.SetActive(false);
        }
        else
        {
            lettersContainer.SetActive(false);
            progressLabel.gameObject.SetActive(true);
            progressLabel.text = challengeTask.GetProgressText();
        }
    }

    IEnumerator StartLootFlyIcons()
    {
        // Loops over a copy because each reward is removed from lootRewards inside the loop, which
        // would break a foreach over the list itself.
        foreach(LootReward lootReward in lootRewards.ToArray())
        {
            // Each reward is applied before its icon flies, and it is removed from the list so
            // OnDisable will not apply it again.
            MainController.instance.localPlayer.ApplyLootReward(lootReward);
            lootRewards.Remove(lootReward);
            Flycon.CreateInUI(lootReward.CreateRewardletIcon(null), rewardIconContainer, FlyconManager.instance.GetTarget(lootReward.GetFlyconTargetLabel()));

            // Waits 0.4 seconds between rewards, so three rewards take 1.2 seconds before the row
            // refreshes.
            yield return new WaitForSeconds(0.4f);
        }

        RefreshReward();
    }
}
