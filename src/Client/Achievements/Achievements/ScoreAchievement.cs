/*
 * Completes outright when a run ends with a score of at least the description's completeValue. No
 * progress is kept between runs.
 */
using UnityEngine;
using Achievements.Descriptions;

namespace Achievements
{
	public class ScoreAchievement : Achievement
	{
		public ScoreAchievementDescription scoreAchievementDescription
		{
			get
			{
				return description as ScoreAchievementDescription;
			}
		}

		public ScoreAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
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
			// The threshold is inclusive. With completeValue 10000, a score of exactly 10000
			// completes but 9999 does not.
			if(MainGame.instance.score >= description.completeValue)
			{
				ReportComplete();
			}
		}
	}
}
