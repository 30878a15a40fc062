/*
 * Formats a stat as seconds with one decimal, e.g. 12 becomes "12.0" in the AmountSecondsShort
 * text.
 */
using UnityEngine;
using Utils;

public abstract class DurationStatUpgradeEntry : FinalValueStatUpgradeEntry
{
    protected override string GetTextWithValue(float value)
    {
        LocalizationUtils.SetTempReplacementText("amount", value.ToString("F1"));
        return LocalizationUtils.Get("AmountSecondsShort");
    }
}
