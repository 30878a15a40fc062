/*
 * Counts friends' scores overtaken within a single run. At game over, reports that per-run count
 * when it beats the stored value, so progress is a best-run figure rather than a total.
 */
using UnityEngine;
using Achievements.Descriptions;
using Social;

namespace Achievements
{
	public class OvertakeFriendScoreAchievement : Achievement
	{
		/// <summary>
		/// Reset to 0 at game start and after every game over.
		/// </summary>
		public int overtakeCount = 0;

		public OvertakeFriendScoreAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
		{
		}

		public override void RegisterListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.GameStartEvent += OnGameStartEvent;
				GameEventManager.instance.GameOverEvent += OnGameOverEvent;
				GameEventManager.instance.OvertakeFriendScoreEvent += OnOvertakeFriendScoreEvent;
			}
		}

		public override void RemoveListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.GameStartEvent -= OnGameStartEvent;
				GameEventManager.instance.GameOverEvent -= OnGameOverEvent;
				GameEventManager.instance.OvertakeFriendScoreEvent -= OnOvertakeFriendScoreEvent;
			}
		}

		private void OnOvertakeFriendScoreEvent (GameUser gameUser)
		{
			// Each overtake event adds one. The friend argument is not read, so the same friend
			// passed twice counts twice.
			overtakeCount++;
		}

		private void OnGameStartEvent ()
		{
			overtakeCount = 0;
		}

		private void OnGameOverEvent ()
		{
			// For example, a stored value of 3 and 5 overtakes this run reports 5; 2 overtakes
			// reports nothing.
			if(overtakeCount > achievementValue)
			{
				TryReportProgress(overtakeCount);
			}
			// Cleared even when nothing is reported, so the next run starts from zero.
			overtakeCount = 0;
		}
	}
}
