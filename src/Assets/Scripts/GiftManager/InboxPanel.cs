/*
 * Inbox view of pending gifts. Each time it is enabled it rebuilds a row of sender portraits, a
 * "+N more" label, and one entry per combined reward and per combined request, then sets the
 * button captions from those counts. Senders come from the local game user's gifts on the Facebook
 * platform manager; gifts GiftManager reports invalid and repeat senders are skipped. Rewards and
 * requests share one grid, which is shifted left by half its extra width so the entries sit
 * centered on the grid's original spot.
 */
using UnityEngine;
using System.Collections.Generic;

public class InboxPanel : MenuElement
{
    public UILabel titleLabel;
    public UILabel infoLabel;
    public UILabel moreLabel;
    public UIGrid friendEntryGrid;
    public UIGrid rewardEntryGrid;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject friendEntryPrefab;
    public GameObject rewardEntryPrefab;

	private Social.SocialPlatformManager socialPlatformManager;
	private UILabel leftButtonLabel;
	private UILabel rightButtonLabel;
	/// <summary>
	/// Holds the reward grid's position from Awake. Each Refresh offsets from this value, not from
	/// the last shifted position, so shifts don't add up.
	/// </summary>
	private Vector3 gridOriginalPosition;

	private void Awake()
	{
		socialPlatformManager = MainController.instance.facebookSocialPlatformManager;
		leftButtonLabel = leftButton.GetComponentInChildren<UILabel>();
		rightButtonLabel = rightButton.GetComponentInChildren<UILabel>();
		gridOriginalPosition = rewardEntryGrid.transform.localPosition;
	}

	public void Show()
	{
		menuBase.ActivateNextMenu(menuBase, true, false);
	}

	private void OnEnable()
	{
		Refresh();
	}
	
	private void OnDisable()
	{
		// OnEnable rebuilds the portraits, so they are removed whenever the panel is hidden.
		if (friendEntryGrid != null)
		{
			Utils.GameObjectUtils.DestroyAllChildren(friendEntryGrid.transform);
		}
	}
	
	public void Refresh()
	{
		// The old entries must be gone at this point, because the centering step below counts the
		// reward grid's children.
		Utils.GameObjectUtils.DestroyAllChildrenImmediate(friendEntryGrid.transform);
		Utils.GameObjectUtils.DestroyAllChildrenImmediate(rewardEntryGrid.transform);
		
		int friendCount = 0;
		List<string> userIds = new List<string>();
		// friendCount counts every distinct valid sender, but AddFriendEntry builds portraits only
		// for the first maxPerLine of them.
		foreach (Social.Gift gift in socialPlatformManager.localGameUser.gifts)
		{
			if (!GiftManager.instance.IsGiftValid(gift))
			{
				continue;
			}
			else if (!userIds.Contains(gift.sender.uid))
			{
				AddFriendEntry(gift.sender, friendCount);
				userIds.Add(gift.sender.uid);
				friendCount++;
			}
		}
		
		// Example: 7 distinct senders with maxPerLine 5 set amount to 2 for the PlusAmountMore
		// text. With 5 or fewer senders the label is left empty.
		if (friendCount > friendEntryGrid.maxPerLine)
		{
			Utils.LocalizationUtils.SetTempReplacementText("amount", (friendCount - friendEntryGrid.maxPerLine).ToString());
			moreLabel.text = Utils.LocalizationUtils.Get("PlusAmountMore");
		}
		else
		{
			moreLabel.text = string.Empty;
		}
		
		// GetCombinedRewards and GetCombinedRequests receive the full gift list, not only the
		// senders counted above.
		List<LootReward> combinedRewards = GiftManager.instance.GetCombinedRewards(socialPlatformManager.localGameUser.gifts);
		foreach (LootReward reward in combinedRewards)
		{
			AddRewardEntry(reward);
		}
		
		List<GiftCollection> combinedRequests = GiftManager.instance.GetCombinedRequests(socialPlatformManager.localGameUser.gifts);
		foreach (GiftCollection request in combinedRequests)
		{
			AddRequestEntry(request);
		}
		
		Vector3 newPosition = gridOriginalPosition;
		// Example: 3 entries with cellWidth 100 move the grid 100 left of its original x, which is
		// half the distance from the first cell to the last. A single entry leaves it in place.
		newPosition.x -= (rewardEntryGrid.transform.childCount - 1) * rewardEntryGrid.cellWidth / 2.0f;
		rewardEntryGrid.transform.localPosition = newPosition;

		// ResetPosition runs last so that both grids lay out the entries just created.
		SetButtons(combinedRewards.Count, combinedRequests.Count);
		ResetPosition();
	}

	/// <summary>
	/// There are three layouts. With no rewards, the buttons read ignore and send requests. With
	/// rewards but no requests, the left button is hidden and the right one reads accept. With
	/// both, they read accept and accept-and-send. The right button is never hidden here.
	/// </summary>
	private void SetButtons(int rewardCount, int requestCount)
	{
		if (rewardCount == 0)
		{
			// none of the requests has rewards
			leftButton.SetActive(true);
			leftButtonLabel.text = Utils.LocalizationUtils.Get("IgnoreRequests");
			rightButtonLabel.text = Utils.LocalizationUtils.Get("SendRequests");
		}
		else if (requestCount == 0)
		{
			// none of the objects has request
			leftButton.SetActive(false);
			rightButtonLabel.text = Utils.LocalizationUtils.Get("AcceptGifts");
		}
		else
		{
			leftButton.SetActive(true);
			leftButtonLabel.text = Utils.LocalizationUtils.Get("AcceptGifts");
			rightButtonLabel.text = Utils.LocalizationUtils.Get("AcceptSend");
		}
	}

	/// <summary>
	/// Entries are named by their index. Senders past maxPerLine get no portrait and appear only in
	/// the more label.
	/// </summary>
	private void AddFriendEntry(Social.GameUser sender, int index)
    {
        if (index < friendEntryGrid.maxPerLine)
        {
            GameObject entry = Utils.GameObjectUtils.InstantiateGameObject(friendEntryPrefab, friendEntryGrid.transform);
            entry.name = index.ToString();
            PlayerPortrait playerPortrait = entry.GetComponent<PlayerPortrait>();
			playerPortrait.SetGameUser(sender);
        }
    }
	
	private void AddRewardEntry(LootReward reward)
    {
        GameObject entryObject = Utils.GameObjectUtils.InstantiateGameObject(rewardEntryPrefab, rewardEntryGrid.transform);
        RewardEntry entry = entryObject.GetComponent<RewardEntry>();
		entry.Init(reward);
    }

	/// <summary>
	/// Requests reuse the reward prefab. RewardEntry's GiftCollection overload fills it with the
	/// request icon and the number of users who asked.
	/// </summary>
	private void AddRequestEntry(GiftCollection request)
    {
		GameObject entryObject = Utils.GameObjectUtils.InstantiateGameObject(rewardEntryPrefab, rewardEntryGrid.transform);
        RewardEntry entry = entryObject.GetComponent<RewardEntry>();
		entry.Init(request);
    }

    public void ResetPosition()
    {
        friendEntryGrid.Reposition();
		rewardEntryGrid.Reposition();
    }
    
    /// <summary>
    /// isSendEnabled is passed on to GiftManager unchanged, together with the full gift list.
    /// </summary>
    public void ClaimGifts(bool isSendEnabled)
    {
        GiftManager.instance.ClaimGifts(socialPlatformManager, socialPlatformManager.localGameUser.gifts, isSendEnabled);
    }
}
