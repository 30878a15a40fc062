// Stand-in for Prime31 Play Game Services: a local player signs in; achievements, scores and cloud slots live in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GPGLeaderboardTimeScope
{
	AllTime
}

public enum GPGToastPlacement
{
	BOTTOM_CENTER
}

public class GPGPlayerInfo
{
	public string playerId;
	public string name;
	public string avatarUrl;
}

public class GPGAchievementMetadata
{
	public string achievementId;
	public int type;
	public int state;
	public int completedSteps;
	public int numberOfSteps;
}

public class GPGScore
{
	public string leaderboardId;
	public string playerId;
	public string displayName;
	public string avatarUrl;
	public long value;
}

public class PlayGameServices
{
	public static List<GPGAchievementMetadata> achievements = new List<GPGAchievementMetadata>();
	static List<GPGScore> scores = new List<GPGScore>();
	static Dictionary<int, string> stateData = new Dictionary<int, string>();
	static Dictionary<int, string> cloudData = new Dictionary<int, string>();
	static GPGPlayerInfo player;
	static bool signedOut;

	public static void setToastSettings(GPGToastPlacement placement)
	{
	}

	public static void authenticate()
	{
		signedOut = false;
		attemptSilentAuthentication();
	}

	// After a sign-out, only the player's own sign-in (authenticate) signs in again.
	public static void attemptSilentAuthentication()
	{
		if (signedOut)
		{
			GPGManager.onAuthenticationFailed("signed out");
			return;
		}
		player = new GPGPlayerInfo();
		player.playerId = "local";
		player.name = "Player";
		player.avatarUrl = string.Empty;
		GPGManager.onAuthenticationSucceeded(player.playerId);
	}

	public static bool isSignedIn()
	{
		return player != null;
	}

	public static void signOut()
	{
		player = null;
		signedOut = true;
	}

	public static GPGPlayerInfo getLocalPlayerInfo()
	{
		return player;
	}

	public static void reloadAchievementAndLeaderboardData()
	{
		GPGManager.onReloadDataForKeySucceeded("achievements");
		GPGManager.onReloadDataForKeySucceeded("leaderboards");
	}

	public static List<GPGAchievementMetadata> getAllAchievementMetadata()
	{
		return new List<GPGAchievementMetadata>(achievements);
	}

	static GPGAchievementMetadata FindAchievement(string achievementId)
	{
		foreach (GPGAchievementMetadata achievement in achievements)
		{
			if (achievement.achievementId == achievementId)
			{
				return achievement;
			}
		}
		return null;
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		GPGAchievementMetadata achievement = FindAchievement(achievementId);
		if (achievement != null)
		{
			achievement.state = 0;
		}
	}

	public static void incrementAchievement(string achievementId, int numSteps)
	{
		GPGAchievementMetadata achievement = FindAchievement(achievementId);
		if (achievement != null)
		{
			achievement.completedSteps = Math.Min(achievement.completedSteps + numSteps, achievement.numberOfSteps);
			if (achievement.completedSteps == achievement.numberOfSteps)
			{
				achievement.state = 0;
			}
		}
	}

	public static void showAchievements()
	{
		Debug.Log("PlayGameServices.showAchievements");
	}

	public static void showLeaderboards()
	{
		Debug.Log("PlayGameServices.showLeaderboards");
	}

	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope)
	{
		Debug.Log("PlayGameServices.showLeaderboard: " + leaderboardId);
	}

	public static void submitScore(string leaderboardId, long score)
	{
		if (player == null)
		{
			GPGManager.onSubmitScoreFailed(leaderboardId, "not signed in");
			return;
		}
		GPGScore entry = null;
		foreach (GPGScore s in scores)
		{
			if (s.leaderboardId == leaderboardId && s.playerId == player.playerId)
			{
				entry = s;
			}
		}
		if (entry == null)
		{
			entry = new GPGScore();
			entry.leaderboardId = leaderboardId;
			entry.playerId = player.playerId;
			entry.displayName = player.name;
			entry.avatarUrl = player.avatarUrl;
			scores.Add(entry);
		}
		entry.value = Math.Max(entry.value, score);
		GPGManager.onSubmitScoreSucceeded(leaderboardId);
	}

	public static void loadScoresForLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial, bool personalWindow)
	{
		List<GPGScore> found = new List<GPGScore>();
		foreach (GPGScore s in scores)
		{
			if (s.leaderboardId == leaderboardId)
			{
				found.Add(s);
			}
		}
		GPGManager.onLoadScoresSucceeded(found);
	}

	public static void setStateData(string data, int key)
	{
		stateData[key] = data;
	}

	public static string stateDataForKey(int key)
	{
		string data;
		stateData.TryGetValue(key, out data);
		return data;
	}

	public static void updateCloudDataForKey(int key, bool useRemoteDataForConflictResolution)
	{
		cloudData[key] = stateDataForKey(key);
	}

	public static void loadCloudDataForKey(int key, bool useRemoteDataForConflictResolution)
	{
		string data;
		if (cloudData.TryGetValue(key, out data))
		{
			stateData[key] = data;
			GPGManager.onLoadCloudDataForKeySucceeded(key, data);
		}
		else
		{
			GPGManager.onLoadCloudDataForKeyFailed("2002");
		}
	}
}

public class GPGManager : MonoBehaviour
{
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<string> authenticationFailedEvent;
	public static event Action<string> reloadDataForKeySucceededEvent;
	public static event Action<string> reloadDataForKeyFailedEvent;
	public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
	public static event Action<string, string> submitScoreFailedEvent;
	public static event Action<List<GPGScore>> loadScoresSucceededEvent;
	public static event Action<string, string> loadScoresFailedEvent;
	public static event Action<int, string> loadCloudDataForKeySucceededEvent;
	public static event Action<string> loadCloudDataForKeyFailedEvent;

	public void authenticationSucceeded(string param)
	{
		onAuthenticationSucceeded(param);
	}

	public void authenticationFailed(string error)
	{
		onAuthenticationFailed(error);
	}

	internal static void onAuthenticationFailed(string error)
	{
		if (authenticationFailedEvent != null)
			authenticationFailedEvent(error);
	}

	internal static void onAuthenticationSucceeded(string param)
	{
		if (authenticationSucceededEvent != null)
			authenticationSucceededEvent(param);
	}

	internal static void onReloadDataForKeySucceeded(string param)
	{
		if (reloadDataForKeySucceededEvent != null)
			reloadDataForKeySucceededEvent(param);
	}

	internal static void onSubmitScoreSucceeded(string leaderboardId)
	{
		if (submitScoreSucceededEvent != null)
			submitScoreSucceededEvent(leaderboardId, new Dictionary<string, object>());
	}

	internal static void onSubmitScoreFailed(string leaderboardId, string error)
	{
		if (submitScoreFailedEvent != null)
			submitScoreFailedEvent(leaderboardId, error);
	}

	internal static void onLoadScoresSucceeded(List<GPGScore> scores)
	{
		if (loadScoresSucceededEvent != null)
			loadScoresSucceededEvent(scores);
	}

	internal static void onLoadCloudDataForKeySucceeded(int key, string data)
	{
		if (loadCloudDataForKeySucceededEvent != null)
			loadCloudDataForKeySucceededEvent(key, data);
	}

	internal static void onLoadCloudDataForKeyFailed(string statusCode)
	{
		if (loadCloudDataForKeyFailedEvent != null)
			loadCloudDataForKeyFailedEvent(statusCode);
	}
}
