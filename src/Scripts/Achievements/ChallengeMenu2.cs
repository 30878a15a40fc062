/*
 * Lists the daily and weekly challenge tasks in two grids, each with a time-left label. Each
 * enable updates the challenge items, builds one entry per task and fills the labels. Each disable
 * destroys the entries, so the next enable starts from empty grids.
 */
using UnityEngine;

public class ChallengeMenu2 : MenuElement
{
    public GameObject taskEntryPrefab;
    public GameObject taskCompletedEntryPrefab;

    public UIGrid dailyTaskGrid;
    public UIGrid weeklyTaskGrid;

    public UILabel dailyChallengeTimeLeftLabel;
    public UILabel weeklyChallengeTimeLeftLabel;

    void OnEnable()
    {
        // The challenge items are updated before the daily and weekly items are read.
        ChallengeManager.instance.UpdateChallengeItems();

        CreateTaskEntries(ChallengeManager.instance.dailyChallengeItem, dailyTaskGrid);
        CreateTaskEntries(ChallengeManager.instance.weeklyChallengeItem, weeklyTaskGrid);

        RefreshTimeLeft();
    }

    void OnDisable()
    {
        Utils.GameObjectUtils.DestroyAllChildren(dailyTaskGrid.transform);
        Utils.GameObjectUtils.DestroyAllChildren(weeklyTaskGrid.transform);
    }

    void RefreshTimeLeft()
    {        
        // Time to expire is measured from DateTimeManager's Now and formatted in days, hours or
        // minutes.
        string timeLeftFormat = Utils.TimeUtils.GetTimeStringInDaysOrHoursOrMinutes(ChallengeManager.instance.dailyChallengeItem.GetTimeToExpire(DateTimeManager.instance.Now), 
                                                                                    Utils.TimeUnitStringFormat.Normal);
        // The temp time replacement is set right before each TimeLeft lookup, so each label gets
        // its own value.
        Utils.LocalizationUtils.SetTempReplacementText("time", timeLeftFormat);
        dailyChallengeTimeLeftLabel.text = Utils.LocalizationUtils.Get("TimeLeft");

        timeLeftFormat = Utils.TimeUtils.GetTimeStringInDaysOrHoursOrMinutes(ChallengeManager.instance.weeklyChallengeItem.GetTimeToExpire(DateTimeManager.instance.Now), 
                                                                                    Utils.TimeUnitStringFormat.Normal);
        Utils.LocalizationUtils.SetTempReplacementText("time", timeLeftFormat);
        weeklyChallengeTimeLeftLabel.text = Utils.LocalizationUtils.Get("TimeLeft");
    }

    void CreateTaskEntries(ChallengeItem challengeItem, UIGrid grid)
    {
        foreach (ChallengeTask challengeTask in challengeItem.tasks)
        {            
            GameObject prefab = taskEntryPrefab;
            // Completed tasks use the completed-entry prefab.
            if (challengeTask.IsCompleted())
            {
                prefab = taskCompletedEntryPrefab;
            }

            GameObject go = Utils.GameObjectUtils.InstantiateGameObject(prefab, grid.transform);

            ChallengeTaskMenuEntry challengeTaskMenuEntry = go.GetComponent<ChallengeTaskMenuEntry>();
            challengeTaskMenuEntry.SetChallengeTask(challengeTask, challengeItem);
        }

        // The grid is repositioned once, after all entries have been added.
        grid.Reposition();
    }
}
