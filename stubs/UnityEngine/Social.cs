// Stand-in for the Unity engine: Social and UnityEngine.SocialPlatforms, with a local user and in-memory scores and achievements.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		static User user = new User();
		internal static Dictionary<string, long> scores = new Dictionary<string, long>();
		internal static Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static ILocalUser localUser
		{
			get { return user; }
		}

		public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			List<IUserProfile> found = new List<IUserProfile>();
			foreach (string id in userIDs)
			{
				if (id == user.id)
				{
					found.Add(user);
				}
			}
			callback(found.ToArray());
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!scores.TryGetValue(board, out best) || score > best)
			{
				scores[board] = score;
			}
			if (callback != null)
			{
				callback(true);
			}
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements[achievementID] = progress;
			if (callback != null)
			{
				callback(true);
			}
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			List<IAchievement> list = new List<IAchievement>();
			foreach (KeyValuePair<string, double> pair in achievements)
			{
				list.Add(new Achievement(pair.Key, pair.Value));
			}
			callback(list.ToArray());
		}

		public static ILeaderboard CreateLeaderboard()
		{
			return new Board();
		}

		public static void ShowAchievementsUI()
		{
			Debug.Log("Social: achievements UI");
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Social: leaderboard UI");
		}

		sealed class User : ILocalUser
		{
			bool signedIn;

			public string id { get { return "local"; } }
			public string userName { get { return "Player"; } }
			public Texture2D image { get { return null; } }
			public bool authenticated { get { return signedIn; } }

			public void Authenticate(Action<bool> callback)
			{
				signedIn = true;
				callback(true);
			}
		}

		sealed class Score : IScore
		{
			public string userID { get; set; }
			public long value { get; set; }
		}

		sealed class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }

			public Achievement(string id, double percentCompleted)
			{
				this.id = id;
				this.percentCompleted = percentCompleted;
			}
		}

		sealed class Board : ILeaderboard
		{
			public string id { get; set; }
			public UserScope userScope { get; set; }
			public TimeScope timeScope { get; set; }
			public SocialPlatforms.Range range { get; set; }
			public bool loading { get { return false; } }
			public IScore localUserScore { get; set; }
			public IScore[] scores { get; set; }

			public void LoadScores(Action<bool> callback)
			{
				long best;
				Social.scores.TryGetValue(id, out best);
				Score score = new Score();
				score.userID = user.id;
				score.value = best;
				localUserScore = score;
				scores = new IScore[] { score };
				if (callback != null)
				{
					callback(true);
				}
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public enum TimeScope
	{
		AllTime
	}

	public enum UserScope
	{
		FriendsOnly
	}

	public struct Range
	{
		public int from;
		public int count;
	}

	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
		Texture2D image { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IScore
	{
		string userID { get; }
		long value { get; }
	}

	public interface IAchievement
	{
		string id { get; }
		double percentCompleted { get; }
	}

	public interface ILeaderboard
	{
		string id { get; set; }
		UserScope userScope { get; set; }
		TimeScope timeScope { get; set; }
		Range range { get; set; }
		bool loading { get; }
		IScore localUserScore { get; }
		IScore[] scores { get; }
		void LoadScores(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		public static void ResetAllAchievements(Action<bool> callback)
		{
			Social.achievements.Clear();
			callback(true);
		}
	}
}
