/*
 * Builds one entry per achievement of the local player into a child UIGrid, using the completed
 * prefab for finished achievements. All entries are destroyed on disable, so each enable rebuilds
 * the list. Start caches the grid and the draggable panel before the first build, and the started
 * flag keeps OnEnable from building before that.
 */
using UnityEngine;

public class AchievementEntryPanel : MonoBehaviour 
{
	public GameObject achievementEntryPrefab;
	public GameObject achievementCompleteEntryPrefab;

	UIGrid achievementEntryGrid;
	UIDraggablePanel achievementDraggablePanel;
	bool started = false;

	void Start()
	{
		achievementEntryGrid = GetComponentInChildren<UIGrid>();

		achievementDraggablePanel = GetComponent<UIDraggablePanel>();

		Refresh();

		started = true;
	}

	void OnEnable()
	{
		if(started)
		{
			Refresh();
		}
	}

	void OnDisable()
	{
		AchievementEntry[] oldEntries = GetComponentsInChildren<AchievementEntry>(true);
		foreach(AchievementEntry achievementEntry in oldEntries)
		{
			Destroy(achievementEntry.gameObject);
		}
	}

	public void Refresh()
	{
		int i = 0;
		foreach(Achievements.Achievement achievement in MainController.instance.localPlayer.achievementManager.achievements)
		{		
			GameObject prefab = achievementEntryPrefab;
			if(achievement.IsCompleted())
			{
				prefab = achievementCompleteEntryPrefab;
			}

			GameObject go = Utils.GameObjectUtils.InstantiateGameObject(prefab, achievementEntryGrid.transform);
			// Entries are named by their running index: 0, 1, 2 and so on.
			go.name = (i++).ToString();

			AchievementEntry achievementEntry = go.GetComponent<AchievementEntry>();
			achievementEntry.achievement = achievement;
		}

		ResetPosition();
	}

	public void ResetPosition()
	{
		achievementEntryGrid.Reposition();
		achievementDraggablePanel.ResetPosition();
	}
}
