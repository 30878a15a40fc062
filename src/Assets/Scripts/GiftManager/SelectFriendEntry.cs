/*
 * One selectable friend row. Init must run first, since it sets the user shown and the id returned
 * later. isSelected follows the OnActivate message, and SendRequestsPanel.Send reads it to collect
 * recipients.
 */
using UnityEngine;
using Social;

public class SelectFriendEntry : MonoBehaviour
{
    public PlayerPortrait portrait;
    public UILabel nameLabel;
    public bool isSelected { get; private set; }

    private GameUser gameUser;

    public void Init(GameUser gameUser)
    {
        this.gameUser = gameUser;
        portrait.SetGameUser(gameUser);
        nameLabel.text = gameUser.name;
    }

    private void OnActivate(bool isSelected)
    {
        this.isSelected = isSelected;
    }

    public string GetGameUserId()
    {
        return gameUser.uid;
    }
}
