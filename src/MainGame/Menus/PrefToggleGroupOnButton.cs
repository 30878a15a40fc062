/*
 * Toggle for one option of a pref group; clicking selects groupOption and refreshes all toggles.
 */
using UnityEngine;

public class PrefToggleGroupOnButton : ToggleButton
{
    public bool isDefaultGroupOption;
    public string pref;
    public string groupOption;

    public override bool IsOn()
    {
        // Only the button flagged as default passes its own option as the fallback; the others
        // pass null.
        string defaultGroupOption = isDefaultGroupOption ? groupOption : null;
        return Utils.PrefUtils.IsGroupOptionOn(pref, groupOption, defaultGroupOption);
    }

    public void OnClick()
    {
        Utils.PrefUtils.SetGroupOption(pref, groupOption);
        RefreshAll();
    }
}
