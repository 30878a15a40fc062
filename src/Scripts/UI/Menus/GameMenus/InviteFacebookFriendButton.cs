/// <summary>
/// Opens the Facebook request dialog with the localized app name and invite message.
/// </summary>
public class InviteFacebookFriendButton : MenuElement {
    void OnClick() {
        FacebookAccess.ShowRequestDialog(Utils.LocalizationUtils.Get("AppName"), null, Utils.LocalizationUtils.Get("InviteMessage"), string.Empty, string.Empty, null, null, null);
    }
}
