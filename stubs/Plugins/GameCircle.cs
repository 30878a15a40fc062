// Stand-in for Amazon GameCircle and Whispersync: a local player signs in; scores, achievements and synced strings live in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameCircleManager : MonoBehaviour
{
}

public class AGSRequestResponse
{
	public string error;

	public bool IsError()
	{
		return !string.IsNullOrEmpty(error);
	}
}

public class AGSPlayer
{
	public string alias;
	public string playerId;
}

public class AGSAchievement
{
	public string id;
	public float progress;
}

public class AGSRequestPlayerResponse : AGSRequestResponse
{
	public AGSPlayer player;
}

public class AGSRequestAchievementsResponse : AGSRequestResponse
{
	public List<AGSAchievement> achievements;
}

public class AGSRequestScoreResponse : AGSRequestResponse
{
	public string leaderboardId;
	public long score;
}

public class AGSSubmitScoreResponse : AGSRequestResponse
{
	public string leaderboardId;
}

public class AGSClient
{
	public static event Action ServiceReadyEvent;
	public static event Action<string> ServiceNotReadyEvent;
	static bool ready;

	public static void Init(bool supportsLeaderboards, bool supportsAchievements, bool supportsWhispersync)
	{
		ready = true;
		AGSPlayerClient.signedIn = true;
		if (ServiceReadyEvent != null)
			ServiceReadyEvent();
	}

	public static bool IsServiceReady()
	{
		return ready;
	}

	public static void ShowSignInPage()
	{
		Debug.Log("AGSClient.ShowSignInPage");
		AGSPlayerClient.SignIn();
	}

	public static void ShowGameCircleOverlay()
	{
		Debug.Log("AGSClient.ShowGameCircleOverlay");
	}
}

public class AGSPlayerClient
{
	public static event Action<bool> OnSignedInStateChangedEvent;
	public static event Action<AGSRequestPlayerResponse> RequestLocalPlayerCompleted;
	internal static bool signedIn;

	public static bool IsSignedIn()
	{
		return signedIn;
	}

	internal static void SignIn()
	{
		signedIn = true;
		if (OnSignedInStateChangedEvent != null)
			OnSignedInStateChangedEvent(true);
	}

	public static void RequestLocalPlayer()
	{
		AGSRequestPlayerResponse response = new AGSRequestPlayerResponse();
		response.player = new AGSPlayer();
		response.player.alias = "Player";
		response.player.playerId = "local";
		if (RequestLocalPlayerCompleted != null)
			RequestLocalPlayerCompleted(response);
	}
}

public class AGSLeaderboardsClient
{
	public static event Action<AGSSubmitScoreResponse> SubmitScoreCompleted;
	public static event Action<AGSRequestScoreResponse> RequestLocalPlayerScoreCompleted;
	static Dictionary<string, long> scores = new Dictionary<string, long>();

	public static void SubmitScore(string leaderboardId, long score)
	{
		long best;
		if (!scores.TryGetValue(leaderboardId, out best) || score > best)
		{
			scores[leaderboardId] = score;
		}
		AGSSubmitScoreResponse response = new AGSSubmitScoreResponse();
		response.leaderboardId = leaderboardId;
		if (SubmitScoreCompleted != null)
			SubmitScoreCompleted(response);
	}

	public static void RequestLocalPlayerScore(string leaderboardId)
	{
		AGSRequestScoreResponse response = new AGSRequestScoreResponse();
		response.leaderboardId = leaderboardId;
		scores.TryGetValue(leaderboardId, out response.score);
		if (RequestLocalPlayerScoreCompleted != null)
			RequestLocalPlayerScoreCompleted(response);
	}

	public static void ShowLeaderboardsOverlay()
	{
		Debug.Log("AGSLeaderboardsClient.ShowLeaderboardsOverlay");
	}
}

public class AGSAchievementsClient
{
	public static event Action<AGSRequestAchievementsResponse> RequestAchievementsCompleted;
	static List<AGSAchievement> achievements = new List<AGSAchievement>();

	public static void UpdateAchievementProgress(string achievementId, float progress, int userData)
	{
		AGSAchievement achievement = null;
		foreach (AGSAchievement a in achievements)
		{
			if (a.id == achievementId)
			{
				achievement = a;
			}
		}
		if (achievement == null)
		{
			achievement = new AGSAchievement();
			achievement.id = achievementId;
			achievements.Add(achievement);
		}
		achievement.progress = Math.Max(achievement.progress, progress);
	}

	public static void RequestAchievements(int userData)
	{
		AGSRequestAchievementsResponse response = new AGSRequestAchievementsResponse();
		response.achievements = new List<AGSAchievement>(achievements);
		if (RequestAchievementsCompleted != null)
			RequestAchievementsCompleted(response);
	}

	public static void ShowAchievementsOverlay()
	{
		Debug.Log("AGSAchievementsClient.ShowAchievementsOverlay");
	}
}

public class AGSSyncableDeveloperString
{
	internal string value;
	internal string cloudValue;

	public void setValue(string val)
	{
		value = val;
	}

	public string getCloudValue()
	{
		return cloudValue;
	}

	public bool inConflict()
	{
		return false;
	}

	public void markAsResolved()
	{
	}
}

public class AGSGameDataMap
{
	internal Dictionary<string, AGSSyncableDeveloperString> strings = new Dictionary<string, AGSSyncableDeveloperString>();

	public AGSSyncableDeveloperString getDeveloperString(string name)
	{
		AGSSyncableDeveloperString s;
		if (!strings.TryGetValue(name, out s))
		{
			s = new AGSSyncableDeveloperString();
			strings[name] = s;
		}
		return s;
	}
}

public class AGSWhispersyncClient
{
	public static event Action OnNewCloudDataEvent;
	public static event Action OnAlreadySynchronizedEvent;
	public static event Action OnDataUploadedToCloudEvent;
	public static event Action OnSyncFailedEvent;
	public static event Action OnThrottledEvent;
	static AGSGameDataMap data = new AGSGameDataMap();

	public static AGSGameDataMap GetGameData()
	{
		return data;
	}

	public static void Synchronize()
	{
		bool uploaded = false;
		foreach (AGSSyncableDeveloperString s in data.strings.Values)
		{
			if (s.value != s.cloudValue)
			{
				s.cloudValue = s.value;
				uploaded = true;
			}
		}
		Action done = uploaded ? OnDataUploadedToCloudEvent : OnAlreadySynchronizedEvent;
		if (done != null)
			done();
	}
}
