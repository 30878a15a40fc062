/*
 * Each time the social platform manager finishes loading friends, reports how many of the local
 * user's friends are app users. The count is reported as a whole and is not added to the stored
 * value.
 */
using UnityEngine;
using Achievements.Descriptions;
using Social;

namespace Achievements
{
	public class FacebookFriendAchievement : Achievement
	{
		public FacebookFriendAchievementDescription facebookFriendAchievementDescription
		{
			get
			{
				return description as FacebookFriendAchievementDescription;
			}
		}

		public FacebookFriendAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
		{
		}

		public override void RegisterListeners ()
		{
			// Both the controller and its social platform manager must exist; otherwise no handler
			// is attached.
			if(MainController.instance != null && MainController.instance.facebookSocialPlatformManager != null)
			{
				MainController.instance.facebookSocialPlatformManager.friendsLoadedEvent += OnFriendsLoaded;
			}
		}

		public override void RemoveListeners ()
		{
			if(MainController.instance != null && MainController.instance.facebookSocialPlatformManager != null)
			{
				MainController.instance.facebookSocialPlatformManager.friendsLoadedEvent -= OnFriendsLoaded;
			}
		}

		public void OnFriendsLoaded (bool success)
		{
			// Stays 0 if the controller or manager is gone by the time friends load, so 0 is
			// reported in that case.
			int friendCount = 0;

			if(MainController.instance != null && MainController.instance.facebookSocialPlatformManager != null)
			{
				LocalGameUser localGameUser = MainController.instance.facebookSocialPlatformManager.localGameUser;
				// Only friends flagged isAppUser are counted. For example, 10 friends of whom 3
				// are app users reports 3.
				foreach(GameUser gameUser in localGameUser.friends)
				{
					if(gameUser.isAppUser)
					{
						friendCount++;
					}
				}
			}

			TryReportProgress(friendCount);
		}
	}
}
