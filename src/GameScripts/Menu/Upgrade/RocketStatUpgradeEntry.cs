/*
 * Shows the rocket distance as a whole number. The default is the defaultDistance of a
 * RocketPowerupDescription from the database, changed by the penguin's latest rocket upgrade, if
 * any.
 */
using Powerups;
using UnityEngine;
using Utils;

public class RocketStatUpgradeEntry : FinalValueStatUpgradeEntry
{
    protected override string GetTextWithValue(float value)
    {
        // Rounds down, so 152.8 shows as "152".
        LocalizationUtils.SetTempReplacementText("amount", Mathf.FloorToInt(value).ToString());
        return LocalizationUtils.Get("DistanceAmount");
    }

    /// <summary>
    /// Despite the name, this returns a distance, not a time.
    /// </summary>
    protected override float GetDefaultDuration()
    {
        RocketPowerupDescription description = DescriptionDatabase.FindDescription<RocketPowerupDescription>(60009);

        return description.defaultDistance;
    }

    protected override StatUpgradeDescription GetLatestStatUpgradeDescription(PenguinItem penguinItem)
    {
        return penguinItem.GetLatestStatUpgradeDescription<RocketStatUpgradeDescription>();
    }

    public override bool IsMatchingStatUpgradeDescription(StatUpgradeDescription statUpgradeDescription)
    {
        return statUpgradeDescription is RocketStatUpgradeDescription;
    }
}
