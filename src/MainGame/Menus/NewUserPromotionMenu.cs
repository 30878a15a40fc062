/// <summary>
/// Menu that copies a promotion's body text, button caption and button URL into its labels and link
/// button.
/// </summary>
public class NewUserPromotionMenu : MenuBase
{
    public UILabel bodyTextLabel;
    public UILabel buttonTextLabel;
    public GotoURLButton gotoUrlButton;

    public void SetPromotionDescription(PromotionDescription promotionDescription)
    {
        bodyTextLabel.text = promotionDescription.text;
        buttonTextLabel.text = promotionDescription.buttonText;
        gotoUrlButton.url = promotionDescription.buttonUrl;
    }
}
