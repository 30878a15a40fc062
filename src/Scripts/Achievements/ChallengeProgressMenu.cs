/*
 * Pop-up that lists only the challenge tasks that have progressed or have loots to claim.
 * TryToShow clears the grid and adds an entry for each such task from the daily and weekly items.
 * It activates the menu only when at least one entry was added, and returns whether it did.
 */
using UnityEngine;

public class ChallengeProgressMenu : MenuElement
{
    public GameObject taskEntryPrefab;
    public GameObject taskCompletedEntryPrefab;

    public UIGrid taskGrid;

    void OnDisable()
    {
        Utils.GameObjectUtils.DestroyAllChildren(taskGrid.transform);
    }

    public bool TryToShow()
    {
        Utils.GameObjectUtils.DestroyAllChildren(taskGrid.transform);

        CreateProgressedTaskEntries(ChallengeManager.instance.dailyChallengeItem);
        CreateProgressedTaskEntries(ChallengeManager.instance.weeklyChallengeItem);

        if(taskGrid.transform.childCount > 0)
        {
            menuBase.Activate();
            taskGrid.Reposition();
            return true;
        }

        // Nothing qualified, so the menu stays closed.
        return false;
    }

    void CreateProgressedTaskEntries(ChallengeItem challengeItem)
    {
        foreach (ChallengeTask challengeTask in challengeItem.tasks)
        {
            if (challengeTask.progressFlag || challengeTask.CanClaimLoots())
            {
                // Clearing the flag means a task appears here once per progress, unless it still
                // has loots to claim.
                challengeTask.progressFlag = false;
                CreateTaskEntry(challengeTask, challengeItem);
            }
        }
    }

    ChallengeTaskMenuEntry CreateTaskEntry(ChallengeTask task, ChallengeItem challengeItem)
    {
        GameObject prefab = taskEntryPrefab;
        if (task.IsCompleted())
        {
            prefab = taskCompletedEntryPrefab;
        }

        GameObject go = Utils.GameObjectUtils.InstantiateGameObject(prefab, taskGrid.transform);

        ChallengeTaskMenuEntry taskMenuEntry = go.GetComponent<ChallengeTaskMenuEntry>();
        taskMenuEntry.SetChallengeTask(task, challengeItem);

        return taskMenuEntry;
    }
}
