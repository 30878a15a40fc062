/*
 * Shows one friend at a time whose global high score the current run has not yet beaten. It waits
 * for the score to pass that friend, reports the overtake, plays an out animation and moves on to
 * the next. Candidates come from sortedFriends, which holds the selected social platform's friends
 * plus the local user and is cached until the selected platform changes. SetNextGameUser and
 * PassCurrentGameUser start each other as coroutines, forming a loop that ends when no valid user
 * is left and the object deactivates itself.
 */
using Social;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utils;

public class FriendScoreMarker : MonoBehaviour
{
	public UILabel nameLabel;
	
	public UILabel scoreLabel;
	
	public GameUser gameUser;
	
	private GameUser[] _sortedFriends;
	
	private SocialPlatformManager currentSocialPlatformManager;
	
	private PlayerPortrait playerPortrait;
	
	/// <summary>
	/// Set in Start so that the OnEnable Unity runs before Start does not start the loop early.
	/// </summary>
	private bool started;

	private void Awake()
	{
		this.playerPortrait = base.GetComponentInChildren<PlayerPortrait>();
	}
	
	private void Start()
	{
		this.started = true;
		this.OnEnable();
	}
	
	public GameUser[] sortedFriends
	{
		get
		{
			SocialPlatformManager selectedSocialPlatformManager = this.GetSelectedSocialPlatformManager();
			// Switching platforms drops the cached array, so it is rebuilt from the new platform's
			// friends.
			if (this.currentSocialPlatformManager != selectedSocialPlatformManager)
			{
				this._sortedFriends = null;
			}
			if (this._sortedFriends == null)
			{
				this.currentSocialPlatformManager = selectedSocialPlatformManager;
				List<GameUser> gameUsers = new List<GameUser>(this.currentSocialPlatformManager.localGameUser.friends);
				gameUsers.Add(this.currentSocialPlatformManager.localGameUser);
				this._sortedFriends = gameUsers.ToArray();
				Array.Sort<GameUser>(this._sortedFriends, (GameUser x, GameUser y) => ArrayUtils.ComparerLowToHigh(x.GetHighScore(LeaderboardDescription.global), y.GetHighScore(LeaderboardDescription.global)));
			}
			return this._sortedFriends;
		}
	}
	
	private SocialPlatformManager GetSelectedSocialPlatformManager()
	{
		// A stored option wins; with none, Facebook is chosen only when its manager exists and has
		// at least one friend.
		string friendMarker = PrefUtils.GetGroupOption("friendmarker", null);
		if (friendMarker == null && MainController.instance.facebookSocialPlatformManager != null && MainController.instance.facebookSocialPlatformManager.localGameUser.friends.Count > 0)
		{
			friendMarker = "facebook";
		}
		if (friendMarker == "facebook")
		{
			return MainController.instance.facebookSocialPlatformManager;
		}
		return MainController.instance.socialPlatformManager;
	}
	
	private void OnEnable()
	{
		if (this.started)
		{
			base.StartCoroutine(this.SetNextGameUser());
		}
	}
	
	private void OnDisable()
	{
		base.StopAllCoroutines();
		// Clearing the current user makes the next enable search from the start of the list.
		this.gameUser = null;
		if (base.animation != null)
		{
			base.animation.Stop();
		}
	}
	
	private IEnumerator PassCurrentGameUser()
	{
		if (base.animation != null)
		{
			base.animation.Play("out");
			yield return base.StartCoroutine(this.WaitForAnimationToFinish());
		}
		base.StartCoroutine(this.SetNextGameUser());
		yield break;
	}
	
	private IEnumerator WaitForAnimationToFinish()
	{
		if (base.animation != null)
		{
			while (base.animation.isPlaying)
			{
				yield return null;
			}
		}
		yield break;
	}
	
	private IEnumerator SetNextGameUser()
	{
		this.gameUser = this.GetNextValidGameUser(true);
		if (this.gameUser != null)
		{
			this.nameLabel.text = this.gameUser.name;
			this.scoreLabel.text = Mathf.FloorToInt(this.gameUser.GetHighScore(LeaderboardDescription.global)).ToString();
			this.playerPortrait.SetGameUser(this.gameUser);
			if (base.animation != null)
			{
				base.animation.Play("in");
			}
			yield return base.StartCoroutine(this.WaitForAnimationToFinish());
			// Polls once per frame until the run's score reaches this user's high score.
			while (MainGame.instance.score < this.gameUser.GetHighScore(LeaderboardDescription.global))
			{
				yield return new WaitForEndOfFrame();
			}
			GameEventManager.instance.NotifyOvertakeFriendScore(this.gameUser);
			base.StartCoroutine(this.PassCurrentGameUser());
		}
		else
		{
			base.gameObject.SetActive(false);
		}
		yield break;
	}
	
	public GameUser GetNextValidGameUser(bool includePlayer)
	{
		// The search starts at the current user's own index. When the loop moves on, that user is
		// rejected because the score has already reached its high score, so the scan passes it.
		int index = 0;
		if (this.gameUser != null)
		{
			index = Array.IndexOf<GameUser>(this.sortedFriends, this.gameUser);
		}
		float score = 0f;
		if (MainGame.instance != null)
		{
			score = MainGame.instance.score;
		}
		while (index < this.sortedFriends.Length)
		{
			GameUser gameUser = this.sortedFriends[index];
			float highScore = gameUser.GetHighScore(LeaderboardDescription.global);
			// A candidate needs a high score of at least 500 and 50 points above the current
			// score. With a score of 1200, high scores of 400 and 1230 fail and 1300 passes. With
			// includePlayer false, the local user is skipped.
			if (highScore >= 500f && highScore >= score + 50f && (includePlayer || !(gameUser == this.currentSocialPlatformManager.localGameUser)))
			{
				return gameUser;
			}
			index++;
		}
		return null;
	}
	
	public bool ShouldBeVisible()
	{
		return Prefs.GetBool("friendmarker", false) && this.GetNextValidGameUser(true) != null && !MainGame.instance.IsInTutorial();
	}
	
	public void UpdateVisibility()
	{
		base.gameObject.SetActive(this.ShouldBeVisible());
	}
}
