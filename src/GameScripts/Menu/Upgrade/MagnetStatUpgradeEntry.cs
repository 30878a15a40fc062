/*
 * Shows magnet time in seconds. The default is the duration of a FishMagnetPowerupDescription from
 * the database, changed by the penguin's latest magnet upgrade, if any.
 */
using Powerups;

public class MagnetStatUpgradeEntry : DurationStatUpgradeEntry
{
    protected override float GetDefaultDuration()
    {
        // Read from the database on each refresh, not cached.
        FishMagnetPowerupDescription description = DescriptionDatabase.FindDescription<FishMagnetPowerupDescription>(60003);

        return description.duration;
    }

    protected override StatUpgradeDescription GetLatestStatUpgradeDescription(PenguinItem penguinItem)
    {
        return penguinItem.GetLatestStatUpgradeDescription<MagnetStatUpgradeDescription>();
    }

    public override bool IsMatchingStatUpgradeDescription(StatUpgradeDescription statUpgradeDescription)
    {
        return statUpgradeDescription is MagnetStatUpgradeDescription;
    }
}
