/// <summary>
/// Due only while toShow is set, the app hasn't been reviewed and the player is level 2 or higher;
/// enabling the popup clears toShow.
/// </summary>
public class ReviewAppPopup : MenuElement
{
    public static bool toShow = false;

    public bool ShouldShow()
    {
        return toShow && !Prefs.GetBool("AppReviewed") && MainController.instance.localPlayer.level.level >= 2;
    }

    private void OnEnable()
    {
        toShow = false;
    }
}
