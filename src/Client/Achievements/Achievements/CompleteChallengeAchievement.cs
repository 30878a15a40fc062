/*
 * Counts claimed challenge tasks, raising the stored value by one each time a task is completed
 * and claimed. Depending on the description, it counts claims from any challenge or only from the
 * one whose id it names.
 */
using UnityEngine;
using Achievements.Descriptions;

namespace Achievements
{
	public class CompleteChallengeAchievement : Achievement
	{
		public CompleteChallengeAchievementDescription completeChallengeAchievementDescription
		{
			get
			{
				return description as CompleteChallengeAchievementDescription;
			}
		}

		/// <summary>
		/// Id of the challenge to track, read through the cast description.
		/// </summary>
		public int challengeId
		{
			get
			{
				return completeChallengeAchievementDescription.challengeId;
			}
		}

		public CompleteChallengeAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
		{
		}

		public override void RegisterListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.ChallengeTaskCompletedAndClaimedEvent += OnChallengeTaskCompletedAndClaimedEvent;
			}
		}

		public override void RemoveListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.ChallengeTaskCompletedAndClaimedEvent -= OnChallengeTaskCompletedAndClaimedEvent;
			}
		}

		public void OnChallengeTaskCompletedAndClaimedEvent (ChallengeTask challengeTask, ChallengeItem challengeItem)
		{
			// An id of 0 acts as a wildcard. With challengeId 0, claims from every challenge
			// count; with 7, only claims whose challengeItem description id is 7 count.
			if(challengeId == 0 || challengeId == challengeItem.description.id)
			{
				TryReportProgress(achievementValue + 1);
			}
		}
	}
}
