/*
 * Adds the distance of each finished run to a running total, but only for runs played with the
 * penguin whose id the description gives. Runs with any other penguin, or with none selected,
 * leave the total unchanged.
 */
using UnityEngine;
using Achievements.Descriptions;

namespace Achievements
{
	public class AccumulatedDistanceAchievement : Achievement
	{
		public AccumulatedDistanceAchievementDescription accumulatedDistanceAchievementDescription
		{
			get
			{
				return description as AccumulatedDistanceAchievementDescription;
			}
		}

		public AccumulatedDistanceAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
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
			// selectedPenguin is checked for null first, so a run with no selected penguin is
			// skipped.
			if(MainGame.instance.selectedPenguin != null && MainGame.instance.selectedPenguin.description.id == accumulatedDistanceAchievementDescription.penguinId)
			{
				// FloorToInt drops the fraction before the sum. For example, a stored value of 120
				// and a run of 45.9 reports 165.
				TryReportProgress(achievementValue + Mathf.FloorToInt(MainGame.instance.distance));
			}
		}
	}
}
