/// <summary>
/// Shows a stat's final value: it starts from the subclass's default, applies the penguin's latest
/// matching upgrade when there is one, and formats the result through the subclass. Without an
/// upgrade the default is shown unchanged.
/// </summary>
public abstract class FinalValueStatUpgradeEntry : StatUpgradeEntry
{
    protected abstract string GetTextWithValue(float value);

    protected abstract float GetDefaultDuration();

    protected abstract StatUpgradeDescription GetLatestStatUpgradeDescription(PenguinItem penguinItem);

    protected override string GetText(PenguinItem penguinItem)
    {
        float value = this.GetDefaultDuration();

        StatUpgradeDescription statUpgradeDescription = this.GetLatestStatUpgradeDescription(penguinItem);

        if (statUpgradeDescription != null)
        {
            value = statUpgradeDescription.ModifyValue(value);
        }

        return this.GetTextWithValue(value);
    }
}
