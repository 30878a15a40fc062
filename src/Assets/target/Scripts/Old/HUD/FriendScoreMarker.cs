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
			if (this.currentSocialPlatformManager != selectedSocialPlatformManager)
			{
				this._sortedFriends = null;
			}
			if (this._sortedFriends == null)
			{
				this.currentSocialPlatformManager = selectedSocialPlatformManager;
				List<GameUser> list = new List<GameUser>(this.currentSocialPlatformManager.localGameUser.friends);
				list.Add(this.currentSocialPlatformManager.localGameUser);
				this._sortedFriends = list.ToArray();
				Array.Sort<GameUser>(this._sortedFriends, (GameUser x, GameUser y) => ArrayUtils.ComparerLowToHigh(x.GetHighScore(LeaderboardDescription.global), y.GetHighScore(LeaderboardDescription.global)));
			}
			return this._sortedFriends;
		}
	}
	
	private SocialPlatformManager GetSelectedSocialPlatformManager()
	{
		string text = PrefUtils.GetGroupOption("friendmarker", null);
		if (text == null && MainController.instance.facebookSocialPlatformManager != null && MainController.instance.facebookSocialPlatformManager.localGameUser.friends.Count > 0)
		{
			text = "facebook";
		}
		if (text == "facebook")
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
		int num = 0;
		if (this.gameUser != null)
		{
			num = Array.IndexOf<GameUser>(this.sortedFriends, this.gameUser);
		}
		float num2 = 0f;
		if (MainGame.instance != null)
		{
			num2 = MainGame.instance.score;
		}
		while (num < this.sortedFriends.Length)
		{
			GameUser gameUser = this.sortedFriends[num];
			float num3 = gameUser.GetHighScore(LeaderboardDescription.global);
			if (num3 >= 500f && num3 >= num2 + 50f && (includePlayer || !(gameUser == this.currentSocialPlatformManager.localGameUser)))
			{
				return gameUser;
			}
			num++;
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
