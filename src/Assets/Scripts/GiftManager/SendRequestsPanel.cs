/*
 * Friend picker for sending an item to several friends. Show stores the item id before activating
 * the menu, because enabling triggers Refresh, which builds the list from suggestions for that id.
 * If friends are not loaded yet, it waits for the platform's friends-loaded event and meanwhile
 * shows a connect prompt when publish permission is missing, or a loading animation otherwise.
 * Send gathers the ids of checked rows and returns to the previous menu only when sending
 * succeeds. Disabling clears the rows and the event subscription.
 */
using UnityEngine;
using System.Collections.Generic;
using Social;

public class SendRequestsPanel : MenuElement
{
	/// <summary>
	/// These limits go to GetSuggestedRecipients: up to 20 app users and 30 non-app users.
	/// </summary>
	private const int AMOUNT_APP_USERS = 20;
	private const int AMOUNT_NON_APP_USERS = 30;
	
	public GameObject askFriendPrefab;
	public GameObject connectToFacebookMenu;
	public GameObject loadingAnimation;
    public GameObject sendGiftsButton;
    
    private int itemId;
    private UIGrid friendGrid;
    /// <summary>
    /// Set at the end of Start. OnEnable skips its Refresh until then, because the first OnEnable
    /// runs before Start has cached socialPlatformManager.
    /// </summary>
    private bool started;
    private SocialPlatformManager socialPlatformManager;
    private List<SelectFriendEntry> friendEntries;
    
    private void Awake()
    {
        friendGrid = GetComponentInChildren<UIGrid>();
        friendEntries = new List<SelectFriendEntry>();
    }
    
    private void Start()
    {
		socialPlatformManager = MainController.instance.facebookSocialPlatformManager;
		Refresh();
        started = true;
    }
    
    public void Show(int itemId, MenuBase prevMenu)
    {        
        this.itemId = itemId;
        menuBase.Activate(prevMenu, true, false);
    }
    
    private void OnEnable()
    {
        if (started)
        {
            Refresh();
        }
    }
    
    public void Refresh() 
    {
		if (socialPlatformManager.isFriendsLoaded)
        {
            RefreshFriendEntries();
        }
        else
        {
			// OnDisable removes this subscription, so a hidden panel does not build rows.
			socialPlatformManager.friendsLoadedEvent += OnFriendsLoaded;
            sendGiftsButton.SetActive(false);

            if (!FacebookAccess.HasPermission(FacebookPermissionType.publish_actions))
            {
				connectToFacebookMenu.SetActive(true);
            }
			else
			{
				loadingAnimation.SetActive(true);
			}
        }
    }
    
    private void OnFriendsLoaded(bool success)
    {
        if (success)
        {
            RefreshFriendEntries();
        }
        else
        {
            // A failed load falls back to the connect prompt.
            connectToFacebookMenu.SetActive(true);
        }
    }
	
	private void RefreshFriendEntries()
	{
		loadingAnimation.SetActive(false);
        sendGiftsButton.SetActive(true);

		Utils.GameObjectUtils.DestroyAllChildrenImmediate(friendGrid.transform);
        friendEntries.Clear();
		
		// The gift history is updated to the current time before suggestions are requested.
		MainController.instance.localPlayer.giftHistory.Update(DateTimeManager.instance.Now);
		
		List<GameUser> suggestedRecipients = GiftManager.instance.GetSuggestedRecipients(itemId, AMOUNT_APP_USERS, AMOUNT_NON_APP_USERS);

        friendEntries = new List<SelectFriendEntry>();
        int index = 0;
        foreach (GameUser friend in suggestedRecipients)
        {
            GameObject friendEntry = Utils.GameObjectUtils.InstantiateGameObject(askFriendPrefab, friendGrid.transform);
            // Rows are named 0, 1, 2 and so on, in suggestion order.
            friendEntry.name = index++.ToString();
            SelectFriendEntry entry = friendEntry.GetComponent<SelectFriendEntry>();
            entry.Init(friend);
            friendEntries.Add(entry);
        }
        friendGrid.Reposition();
	}

    public void Send()
    {
        List<string> ids = new List<string>();
        foreach (SelectFriendEntry entry in friendEntries)
        {
            if (entry.isSelected)
            {
                ids.Add(entry.GetGameUserId());
            }
        }

		// With nothing checked, ids is empty and is still passed to SendGift.
		GiftManager.instance.SendGift(itemId, ids, OnSend);
    }

    private void OnSend(bool success)
	{
		if (success)
		{
			// On failure the panel stays open with the same selection.
			menuBase.BackToPreviousMenu();
		}
	}

    private void OnDisable()
    {
        // socialPlatformManager is set only in Start, so it can still be null here.
        if (socialPlatformManager != null)
        {
            socialPlatformManager.friendsLoadedEvent -= OnFriendsLoaded;
        }
        if (friendGrid != null)
        {
            Utils.GameObjectUtils.DestroyAllChildren(friendGrid.transform);
        }

        friendEntries.Clear();
        
        // Hiding these returns the panel to a blank state. The next Refresh turns on whichever one
        // applies.
        connectToFacebookMenu.SetActive(false);
        loadingAnimation.SetActive(false);
        sendGiftsButton.SetActive(false);
    }
}
