/*
 * Shows the selected helper character's icon with a "Change" label, or an empty state with "Get
 * Helper", plus a free badge when the helper mystery box is free for the player. It is redrawn on
 * each enable, and its icons are removed on disable.
 */
using UnityEngine;
using Utils;

public class SupportCharacterButton : MenuElement
{
    public GameObject EmptyBg;
    public GameObject SelectedBg;
    public Transform iconContainer;
    public UILabel label;
    public GameObject freeLabel;
    
    private MysteryBoxDescription _supportCharacterMysteryBox;

    /// <summary>
    /// Looked up by its fixed id on first access and cached after that.
    /// </summary>
    private MysteryBoxDescription supportCharacterMysteryBox
    {
        get
        {
            if (this._supportCharacterMysteryBox == null)
            {
                this._supportCharacterMysteryBox = DescriptionDatabase.FindDescription<MysteryBoxDescription>(90005);
            }
            return this._supportCharacterMysteryBox;
        }
    }

    private void OnEnable()
    {
        this.Refresh();
    }
    
    private void OnDisable()
    {
        // Icons are left in place while the main controller reports quitting.
        if (MainController.instance.quit)
        {
            return;
        }
        
        GameObjectUtils.DestroyAllChildren(this.iconContainer);
    }

    private void Refresh()
    {
        // Clears old icons first so only the current helper's icon remains.
        GameObjectUtils.DestroyAllChildren(this.iconContainer);

        if (MainController.instance.localPlayer.selectedSupportCharacter != null)
        {
            this.EmptyBg.SetActive(false);
            this.SelectedBg.SetActive(true);
            MainController.instance.localPlayer.selectedSupportCharacter.CreateIcon(this.iconContainer);
            this.label.text = LocalizationUtils.Get("Change");
        }
        else
        {
            this.EmptyBg.SetActive(true);
            this.SelectedBg.SetActive(false);
            this.label.text = LocalizationUtils.Get("Get Helper");
        }
        
        this.freeLabel.SetActive(this.supportCharacterMysteryBox.IsFree(MainController.instance.localPlayer));
    }
}
