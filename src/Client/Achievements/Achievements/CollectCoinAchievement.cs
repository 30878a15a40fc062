/*
 * On each game-over event, adds the run's coin count to the stored achievement value, so coins
 * accumulate across runs.
 */
using UnityEngine;
using Achievements.Descriptions;

namespace Achievements
{
	public class CollectCoinAchievement : Achievement
	{
		public CollectCoinAchievementDescription collectCoinAchievementDescription
		{
			get
			{
				return description as CollectCoinAchievementDescription;
			}
		}

		public CollectCoinAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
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
			// coins is floored before the sum. For example, a stored value of 300 and 27 coins in
			// the run reports 327.
			TryReportProgress(achievementValue + Mathf.FloorToInt(MainGame.instance.coins));
		}
	}
}
