/*
 * Shows the latest score upgrade's percentage with one decimal, e.g. 5 as "5.0"; unlike the other
 * entries, it starts from no base value.
 */
using Utils;

public class ScoreMultiplierStatUpgradeEntry : StatUpgradeEntry
{
    protected override string GetText(PenguinItem penguinItem)
    {
        ScoreStatUpgradeDescription scoreStatUpgradeDescription = penguinItem.GetLatestStatUpgradeDescription<ScoreStatUpgradeDescription>();

        if (scoreStatUpgradeDescription != null)
        {
            LocalizationUtils.SetTempReplacementText("amount", scoreStatUpgradeDescription.percentage.ToString("F1"));
            return LocalizationUtils.Get("PlusPercentageAmount");
        }

        // A penguin without a score upgrade gets an empty label.
        return string.Empty;
    }

    public override bool IsMatchingStatUpgradeDescription(StatUpgradeDescription statUpgradeDescription)
    {
        return statUpgradeDescription is ScoreStatUpgradeDescription;
    }
}
