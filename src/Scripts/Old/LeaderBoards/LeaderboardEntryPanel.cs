/*
 * Builds a Facebook friends leaderboard from the first leaderboard of the Facebook social platform
 * manager, ranking the local user and friends. When friends and that leaderboard are both loaded,
 * it reloads scores at most once every five minutes and rebuilds the rows at once. Until then it
 * listens for authentication, friends and leaderboard events, and shows a loading animation or a
 * connect-to-Facebook prompt. Disabling the panel drops those listeners and clears the rows, and
 * each enable after the first calls Refresh again.
 */
using Social;
using System;
using System.Collections.Generic;
using UnityEngine;
using Utils;

public class LeaderboardEntryPanel : MonoBehaviour
{
	/// <summary>
	/// Minimum number of non-app friends listed, when that many exist.
	/// </summary>
	private const int MIN_NON_PLAYERS = 5;
	
	/// <summary>
	/// Row count the list tries to fill with non-app friends after ranking app users.
	/// </summary>
	private const int RANK_SLOTS = 10;
	
	private const int MIN_SECONDS_BETWEEN_CHECKS = 300;
	
	public GameObject leaderboardEntryPrefab;
	
	public GameObject connectToFacebookMenu;
	
	public GameObject loadingAnimation;
	
	public GameObject inviteFriendsButton;
	
	private SocialPlatformManager socialPlatformManager;
	
	private UIGrid leaderboardEntryGrid;
	
	private UIDraggablePanel leaderboardDraggablePanel;
	
	private bool started;
	
	private LeaderboardDescription leaderboardDescription;
	
	private DateTime lastCheckTime;

	private void Start()
	{
		this.leaderboardEntryGrid = base.GetComponentInChildren<UIGrid>();
		this.leaderboardDraggablePanel = base.GetComponentInChildren<UIDraggablePanel>();
		this.socialPlatformManager = MainController.instance.facebookSocialPlatformManager;
		this.leaderboardDescription = this.socialPlatformManager.leaderboards[0];
		this.Refresh();
		// Set after the first Refresh so that the OnEnable preceding Start does not refresh before
		// the fields above exist.
		this.started = true;
	}
	
	private void OnEnable()
	{
		if (this.started)
		{
			this.Refresh();
		}
	}
	
	private void OnDisable()
	{
		if (this.socialPlatformManager != null)
		{
			this.socialPlatformManager.leaderboardLoadedEvent -= new Action<SocialPlatformManager, LeaderboardDescription, bool>(this.OnLeaderboardLoaded);
			this.socialPlatformManager.friendsLoadedEvent -= new Action<bool>(this.OnFriendsLoaded);
			this.socialPlatformManager.authenticatedEvent -= new Action<bool>(this.OnAuthenticated);
		}
		if (this.leaderboardEntryGrid != null)
		{
			GameObjectUtils.DestroyAllChildren(this.leaderboardEntryGrid.transform);
		}
		this.connectToFacebookMenu.SetActive(false);
		this.loadingAnimation.SetActive(false);
		if (this.inviteFriendsButton != null)
		{
			this.inviteFriendsButton.SetActive(false);
		}
	}
	
	public void Refresh()
	{
		if (this.IsReady())
		{
			// lastCheckTime starts at DateTime.MinValue, so the first check always reloads; later
			// reloads need more than 300 seconds since the last one.
			if (DateTimeManager.instance.Now.Subtract(this.lastCheckTime).TotalSeconds > MIN_SECONDS_BETWEEN_CHECKS)
			{
				this.lastCheckTime = DateTimeManager.instance.Now;
				this.socialPlatformManager.leaderboardLoadedEvent += new Action<SocialPlatformManager, LeaderboardDescription, bool>(this.OnLeaderboardLoaded);
				this.socialPlatformManager.LoadLeaderboards();
			}
			// Rows are drawn from the data already loaded without waiting for the reload;
			// OnLeaderboardLoaded redraws them when the reload arrives.
			this.RefreshLeaderboardEntries();
		}
		else
		{
			this.socialPlatformManager.authenticatedEvent += new Action<bool>(this.OnAuthenticated);
			this.socialPlatformManager.leaderboardLoadedEvent += new Action<SocialPlatformManager, LeaderboardDescription, bool>(this.OnLeaderboardLoaded);
			this.socialPlatformManager.friendsLoadedEvent += new Action<bool>(this.OnFriendsLoaded);
			if (this.inviteFriendsButton != null)
			{
				this.inviteFriendsButton.SetActive(false);
			}
			if (FacebookAccess.IsSessionValid())
			{
				this.loadingAnimation.SetActive(true);
			}
			else
			{
				this.connectToFacebookMenu.SetActive(true);
			}
		}
	}
	
	private void OnAuthenticated(bool success)
	{
		if (!success)
		{
			this.loadingAnimation.SetActive(false);
			this.connectToFacebookMenu.SetActive(true);
		}
		else
		{
			// On success only this listener is dropped; the rows are built by the friends and
			// leaderboard handlers.
			this.socialPlatformManager.authenticatedEvent -= new Action<bool>(this.OnAuthenticated);
		}
	}
	
	private void OnLeaderboardLoaded(SocialPlatformManager spm, LeaderboardDescription leaderboard, bool success)
	{
		// Loads of other leaderboards are ignored and leave the listener attached.
		if (leaderboard == this.leaderboardDescription)
		{
			this.socialPlatformManager.leaderboardLoadedEvent -= new Action<SocialPlatformManager, LeaderboardDescription, bool>(this.OnLeaderboardLoaded);
			this.CheckStatus(success);
		}
	}
	
	private void OnFriendsLoaded(bool success)
	{
		this.CheckStatus(success);
	}
	
	private void CheckStatus(bool success)
	{
		if (success)
		{
			// Friends and the leaderboard can arrive in either order, so rows are built only once
			// both are ready.
			if (this.IsReady())
			{
				this.RefreshLeaderboardEntries();
			}
		}
		else
		{
			this.connectToFacebookMenu.SetActive(true);
		}
	}
	
	private bool IsReady()
	{
		return this.socialPlatformManager.isFriendsLoaded && this.socialPlatformManager.IsLeaderboardReady(this.leaderboardDescription);
	}
	
	private void RefreshLeaderboardEntries()
	{
		this.loadingAnimation.SetActive(false);
		if (this.inviteFriendsButton != null)
		{
			this.inviteFriendsButton.SetActive(true);
		}
		GameObjectUtils.DestroyAllChildrenImmediate(this.leaderboardEntryGrid.transform);
		MainController.instance.localPlayer.giftHistory.Update(DateTimeManager.instance.Now);
		List<GameUser> gameUsers = new List<GameUser>();
		gameUsers.Add(this.socialPlatformManager.localGameUser);
		gameUsers.AddRange(this.socialPlatformManager.localGameUser.friends);
		// Sorted by high score on this leaderboard with ArrayUtils.ComparerHighToLow, so ranks
		// follow this order.
		gameUsers.Sort((GameUser x, GameUser y) => ArrayUtils.ComparerHighToLow(x.GetHighScore(this.leaderboardDescription), y.GetHighScore(this.leaderboardDescription)));
		List<GameUser> nonPlayers = new List<GameUser>();
		int rank = 1;
		foreach (GameUser gameUser in gameUsers)
		{
			if (!gameUser.isAppUser)
			{
				nonPlayers.Add(gameUser);
			}
			else
			{
				// App users with no score on this leaderboard get no row and use up no rank.
				if (gameUser.GetHighScore(this.leaderboardDescription) == 0f)
				{
					continue;
				}
				this.AddEntry(gameUser, rank);
				rank++;
			}
		}
		// Fills up to RANK_SLOTS rows but lists at least MIN_NON_PLAYERS, capped by how many
		// exist. Three ranked app users leave rank at 4, giving max(5, 7) = 7. Eight ranked app
		// users leave rank at 9, giving max(5, 2) = 5.
		int nonPlayerCount = Mathf.Max(MIN_NON_PLAYERS, RANK_SLOTS - rank + 1);
		nonPlayerCount = Mathf.Min(nonPlayerCount, nonPlayers.Count);
		for (int i = 0; i < nonPlayerCount; i++)
		{
			// Each pick is random and then removed, so no non-app friend appears twice.
			GameUser nonPlayer = RandomUtils.PickRandomFromArray<GameUser>(nonPlayers);
			nonPlayers.Remove(nonPlayer);
			this.AddEntry(nonPlayer, rank);
			rank++;
		}
		this.ResetPosition();
	}
	
	private void AddEntry(GameUser gameUser, int rank)
	{
		GameObject entryObject = GameObjectUtils.InstantiateGameObject(this.leaderboardEntryPrefab, this.leaderboardEntryGrid.transform);
		entryObject.name = rank.ToString();
		LeaderboardEntry leaderboardEntry = entryObject.GetComponent<LeaderboardEntry>();
		// The row is marked as the player's only for the local user itself.
		leaderboardEntry.Init(this.leaderboardDescription, gameUser, rank, gameUser == this.socialPlatformManager.localGameUser);
	}
	
	public void ResetPosition()
	{
		this.leaderboardEntryGrid.Reposition();
		this.leaderboardDraggablePanel.ResetPosition();
	}
}
