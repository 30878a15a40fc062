/*
 * Completes when the player covers at least completeValue distance without picking up a star. The
 * gap can fall between two pickups, or run from the last pickup or run start to game over.
 * lastPickupDistance marks where the current gap began, and completed latches once any gap was
 * long enough. Both are reset at game start and at registration.
 */
using UnityEngine;
using Achievements.Descriptions;

namespace Achievements
{
	public class PickuplessAchievement : Achievement
	{
		public float lastPickupDistance;
		public bool completed;

		public PickuplessAchievementDescription pickuplessAchievementDescription
		{
			get
			{
				return description as PickuplessAchievementDescription;
			}
		}

		public PickuplessAchievement (AchievementDescription description, AchievementManager manager) : base (description, manager)
		{
		}

		public override void RegisterListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.GameStartEvent += OnGameStartEvent;
				GameEventManager.instance.GameOverEvent += OnGameOverEvent;
				GameEventManager.instance.StarPickupEvent += OnStarPickupEvent;
			}

			// Resetting here as well means that registering mid-run measures the gap from the
			// current distance.
			Reset();
		}

		public override void RemoveListeners ()
		{
			if(GameEventManager.instance != null)
			{
				GameEventManager.instance.GameStartEvent -= OnGameStartEvent;
				GameEventManager.instance.GameOverEvent -= OnGameOverEvent;
				GameEventManager.instance.StarPickupEvent -= OnStarPickupEvent;
			}
		}

		public void OnStarPickupEvent (StarPickupDescription startPickupDescription)
		{
			// Once completed, further pickups no longer move the marker.
			if(!completed)
			{
				// The gap is measured before the marker moves. With completeValue 500, a last
				// pickup at 200 and a pickup at 750, the gap is 550 and completed is set.
				if(MainGame.instance.distance - lastPickupDistance >= description.completeValue)
				{
					completed = true;
				}
				// Each pickup starts a new gap, even when the gap it ended was too short.
				lastPickupDistance = MainGame.instance.distance;
			}
		}

		public void OnGameOverEvent ()
		{
			// Also checks the final gap, since no pickup closes it. A last pickup at 1000 and game
			// over at 1600 with completeValue 500 completes.
			if(completed || MainGame.instance.distance - lastPickupDistance >= description.completeValue)
			{
				ReportComplete();
			}
		}

		public void OnGameStartEvent ()
		{
			Reset();
		}

		private void Reset ()
		{
			completed = false;
			// Falls back to 0 when no game instance exists.
			if(MainGame.instance != null)
			{
				lastPickupDistance = MainGame.instance.distance;
			}
			else
			{
				lastPickupDistance = 0f;
			}
		}
	}
}
