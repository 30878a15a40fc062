// Stand-in for the Facebook sign-in service (FacebookAccess, FacebookPoster, the graph nodes): a local session; friends, requests and scores live in public lists.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum FacebookPermissionType
{
	publish_actions
}

public enum FacebookResponseType
{
	SUCCESS,
	DIDNT_SEND,
	ERROR
}

public class FacebookPictureDataNode
{
	public string url;
	public bool is_silhouette = true;
}

public class FacebookPictureNode
{
	public FacebookPictureDataNode data = new FacebookPictureDataNode();
}

public class FacebookUserNode
{
	public string id;
	public string first_name;
	public bool installed;
	public FacebookPictureNode picture = new FacebookPictureNode();
}

public class FacebookFriendsNode
{
	public List<FacebookUserNode> data;
}

public class FacebookScoreNode
{
	public FacebookUserNode user;
	public int score;
}

public class FacebookScoresNode
{
	public List<FacebookScoreNode> data;
}

public class FacebookRequestNode
{
	public string id;
	public FacebookUserNode from;
	public string data;
}

public class FacebookRequestsNode
{
	public List<FacebookRequestNode> data;
}

public class FacebookGraphObjectNode
{
	public string url;
}

public class FacebookAchievementDataNode
{
	public FacebookGraphObjectNode achievement;
}

public class FacebookAchievementNode
{
	public FacebookAchievementDataNode data;
}

public class FacebookAchievementsNode
{
	public List<FacebookAchievementNode> data;
}

public class FacebookAccess
{
	public static FacebookUserNode user = new FacebookUserNode { id = "local", first_name = "Player", installed = true };
	public static List<FacebookUserNode> friends = new List<FacebookUserNode>();
	public static List<FacebookRequestNode> requests = new List<FacebookRequestNode>();
	public static List<FacebookScoreNode> scores = new List<FacebookScoreNode>();
	public static List<FacebookAchievementNode> achievements = new List<FacebookAchievementNode>();

	public static event Action initEvent;
	public static event Action<bool> loginEvent;
	public static event Action logoutEvent;
	public static event Action<bool> facebookComposerCompletedEvent;

	public static bool isInitialized;
	static bool session;
	static HashSet<FacebookPermissionType> granted = new HashSet<FacebookPermissionType>();
	static FacebookPermissionType[] required = new FacebookPermissionType[0];

	static FacebookResponseType Response()
	{
		return session ? FacebookResponseType.SUCCESS : FacebookResponseType.ERROR;
	}

	public static bool IsSupported()
	{
		return true;
	}

	public static void Initialize(string appId, FacebookPermissionType[] requiredPermissions, MonoBehaviour owner)
	{
		required = requiredPermissions;
		isInitialized = true;
		if (initEvent != null)
			initEvent();
	}

	public static bool IsSessionValid()
	{
		return session;
	}

	public static bool HasPermission(FacebookPermissionType permission)
	{
		return session && granted.Contains(permission);
	}

	public static bool HasMinimumPermissions()
	{
		foreach (FacebookPermissionType permission in required)
		{
			if (!HasPermission(permission))
			{
				return false;
			}
		}
		return session;
	}

	public static bool HasBasicInfo()
	{
		return session;
	}

	public static void EnsurePermissions(params FacebookPermissionType[] permissions)
	{
		Debug.Log("FacebookAccess: login as " + user.first_name);
		session = true;
		granted.UnionWith(required);
		granted.UnionWith(permissions);
		SdkRunner.Later(delegate
		{
			if (loginEvent != null)
				loginEvent(session);
		});
	}

	public static void Logout()
	{
		session = false;
		granted.Clear();
		if (logoutEvent != null)
			logoutEvent();
	}

	public static void QueryPermissions(Action<FacebookResponseType> callback)
	{
		callback(Response());
	}

	public static void QueryBasicInfo(Action<FacebookResponseType> callback)
	{
		callback(Response());
	}

	public static FacebookUserNode GetUser()
	{
		return user;
	}

	public static void GetFriends(Action<FacebookResponseType, FacebookFriendsNode> callback)
	{
		FacebookFriendsNode node = new FacebookFriendsNode();
		node.data = new List<FacebookUserNode>(friends);
		callback(Response(), session ? node : null);
	}

	public static void GetScores(Action<FacebookResponseType, FacebookScoresNode> callback)
	{
		FacebookScoresNode node = new FacebookScoresNode();
		node.data = new List<FacebookScoreNode>(scores);
		callback(Response(), session ? node : null);
	}

	public static void GetRequests(Action<FacebookResponseType, FacebookRequestsNode> callback)
	{
		FacebookRequestsNode node = new FacebookRequestsNode();
		node.data = new List<FacebookRequestNode>(requests);
		callback(Response(), session ? node : null);
	}

	public static void GetAchievements(Action<FacebookResponseType, FacebookAchievementsNode> callback)
	{
		FacebookAchievementsNode node = new FacebookAchievementsNode();
		node.data = new List<FacebookAchievementNode>(achievements);
		callback(Response(), session ? node : null);
	}

	public static void DeleteRequests(List<string> requestIds)
	{
		requests.RemoveAll(delegate(FacebookRequestNode request) { return requestIds.Contains(request.id); });
	}

	public static void PostScore(int score, Action<bool, FacebookResponseType> callback)
	{
		if (session)
		{
			FacebookScoreNode entry = scores.Find(delegate(FacebookScoreNode s) { return s.user != null && s.user.id == user.id; });
			if (entry == null)
			{
				entry = new FacebookScoreNode();
				entry.user = user;
				scores.Add(entry);
			}
			entry.score = Math.Max(entry.score, score);
		}
		callback(session, Response());
	}

	public static void PostAchievement<T>(string achievementUrl, Action<FacebookResponseType, T> callback, T state)
	{
		if (session && achievements.Find(delegate(FacebookAchievementNode a) { return a.data.achievement.url == achievementUrl; }) == null)
		{
			FacebookAchievementNode node = new FacebookAchievementNode();
			node.data = new FacebookAchievementDataNode();
			node.data.achievement = new FacebookGraphObjectNode();
			node.data.achievement.url = achievementUrl;
			achievements.Add(node);
		}
		callback(Response(), state);
	}

	public static void PostOpenGraphAction(string action, string objectType, string objectUrl, Dictionary<string, string> properties, Action<FacebookResponseType> callback)
	{
		Debug.Log("FacebookAccess.PostOpenGraphAction: " + action + " " + objectType + " " + objectUrl);
		if (callback != null)
			callback(Response());
	}

	public static void ShowRequestDialog(string title, List<string> to, string message, string filters, string data, Action<bool> callback, string actionType = null, string objectId = null)
	{
		Debug.Log("FacebookAccess.ShowRequestDialog: " + message + (to != null ? " to " + string.Join(",", to.ToArray()) : ""));
		if (callback != null)
			callback(session);
	}

	public static bool IsFacebookComposerSupported()
	{
		return false;
	}

	public static void ShowFacebookComposer(string message, string imagePath, string link)
	{
		Debug.Log("FacebookAccess.ShowFacebookComposer: " + imagePath);
		if (facebookComposerCompletedEvent != null)
			facebookComposerCompletedEvent(true);
	}
}

public class FacebookPoster
{
	public static void PostImage(byte[] image, string caption, Action<FacebookResponseType> callback)
	{
		Debug.Log("FacebookPoster.PostImage: " + caption + " (" + image.Length + " bytes)");
		if (callback != null)
			callback(FacebookAccess.IsSessionValid() ? FacebookResponseType.SUCCESS : FacebookResponseType.ERROR);
	}
}
