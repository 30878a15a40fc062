/// <summary>
/// Shows flight time in seconds, from a fixed default of 10 changed by the penguin's latest flight
/// upgrade, if any; with no upgrade it shows 10.0.
/// </summary>
public class FlightStatUpgradeEntry : DurationStatUpgradeEntry
{
    protected override float GetDefaultDuration()
    {
        return 10f;
    }

    protected override StatUpgradeDescription GetLatestStatUpgradeDescription(PenguinItem penguinItem)
    {
        return penguinItem.GetLatestStatUpgradeDescription<FlightStatUpgradeDescription>();
    }

    public override bool IsMatchingStatUpgradeDescription(StatUpgradeDescription statUpgradeDescription)
    {
        return statUpgradeDescription is FlightStatUpgradeDescription;
    }
}
