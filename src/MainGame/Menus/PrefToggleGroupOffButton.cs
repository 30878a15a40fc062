/*
 * Toggle that is on while the bool pref is false or unset; clicking clears the group option.
 */
using UnityEngine;

public class PrefToggleGroupOffButton : ToggleButton
{
    public string pref;

    public override bool IsOn()
    {
        return !Prefs.GetBool(pref, false);
    }

    public void OnClick()
    {
        Utils.PrefUtils.SetGroupOption(pref, null);
        RefreshAll();
    }
}
