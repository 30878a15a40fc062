/*
 * Shows invincibility time in seconds. The default is the duration of a GiantPowerupDescription
 * from the database, changed by the penguin's latest invincibility upgrade, if any.
 */
using Powerups;

public class InvincibilityStatUpgradeEntry : DurationStatUpgradeEntry
{
    protected override float GetDefaultDuration()
    {
        // Read from the database on each refresh, not cached.
        GiantPowerupDescription description = DescriptionDatabase.FindDescription<GiantPowerupDescription>(60001);

        return description.duration;
    }

    protected override StatUpgradeDescription GetLatestStatUpgradeDescription(PenguinItem penguinItem)
    {
        return penguinItem.GetLatestStatUpgradeDescription<InvincibilityStatUpgradeDescription>();
    }

    public override bool IsMatchingStatUpgradeDescription(StatUpgradeDescription statUpgradeDescription)
    {
        return statUpgradeDescription is InvincibilityStatUpgradeDescription;
    }
}
