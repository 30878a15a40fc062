/*
 * Counts finished runs. Every game-over event raises the stored value by one, with no condition on
 * score, distance or penguin.
 */
using UnityEngine;
using Achievements.Descriptions;

namespace Achievements
{
	public class CompletedRunAchievement : Achievement
	{
		public CompletedRunAchievementDescription completedRunAchievementDescription
		{
			get
			{
				return description as CompletedRunAchievementDescription;
			}
		}

		public CompletedRunAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
		{
		}

		public override void RegisterListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.GameOverEvent += OnGameOverEvent;
			}
		}

		public override void RemoveListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.GameOverEvent -= OnGameOverEvent;
			}
		}

		public void OnGameOverEvent ()
		{
			// Adds one to the stored value, so 9 earlier runs plus this one reports 10.
			TryReportProgress(achievementValue + 1);
		}
	}
}
