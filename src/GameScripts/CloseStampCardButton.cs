public class CloseStampCardButton : MenuElement
{
    private void OnClick()
    {
        StampCardManager.instance.HideStampCard();
    }
}
