public class SetAppReviewedButton : MenuElement
{
    private void OnClick()
    {
        Prefs.SetValue("AppReviewed", true);
    }
}
