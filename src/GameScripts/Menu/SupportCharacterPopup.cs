using System.Collections;
using System.Collections.Generic;
using Item;
using UnityEngine;
using Utils;

public class SupportCharacterPopup : MenuElement
{
    public Transform iconContainer;
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel costLabel;
    public Transform costIconContainer;
    public GameObject freeLabel;
    public MysteryBoxMenu mysteryBoxMenu;

    private SupportCharacter supportCharacter;
    private SupportCharacter earnedSupportCharacter;

    private LocalPlayer localPlayer
    {
        get { return MainController.instance.localPlayer; }
    }

    private MysteryBoxDescription supportCharacterMysteryBox
    {
        get { return DescriptionDatabase.FindDescription<MysteryBoxDescription>(90005); }
    }

    private void OnEnable()
    {
        Refresh();
    }

    private void OnDisable()
    {
        supportCharacter = null;
    }

    public void Show(SupportCharacter supportCharacter)
    {
        this.supportCharacter = supportCharacter;

        if (menuBase.gameObject.activeSelf)
        {
            Refresh();
        }

        menuBase.Activate();
    }

    private void Refresh()
    {
        if (supportCharacter == null && localPlayer.selectedSupportCharacter != null)
        {
            supportCharacter = localPlayer.FindItem(localPlayer.selectedSupportCharacter) as SupportCharacter;
        }

        if (iconContainer != null)
        {
            GameObjectUtils.DestroyAllChildren(iconContainer);

            if (supportCharacter != null)
            {
                supportCharacter.description.CreateIcon(iconContainer);
            }
        }

        if (nameLabel != null)
        {
            nameLabel.text = LocalizationUtils.Get(supportCharacter != null ? supportCharacter.description.name : "Get Helper");
        }

        if (levelLabel != null)
        {
            levelLabel.text = supportCharacter != null ? supportCharacter.level.ToString() : string.Empty;
        }

        if (costLabel != null)
        {
            MenuUtils.SetPrice(supportCharacterMysteryBox, costIconContainer, costLabel);
        }

        if (freeLabel != null)
        {
            freeLabel.SetActive(supportCharacterMysteryBox.IsFree(localPlayer));
        }
    }

    public void OnBuyClicked()
    {
        MysteryBoxDescription mysteryBox = supportCharacterMysteryBox;

        if (!localPlayer.CanAffordItem(mysteryBox))
        {
            mysteryBox.cost.GotoFirstNotEnoughMenu(menuBase);
            return;
        }

        if (localPlayer.TryDeductItemCost(mysteryBox, new SpendEventSource(SpendEventSourceType.Others)))
        {
            earnedSupportCharacter = null;
            localPlayer.ItemAddedEvent += OnItemAdded;
            mysteryBoxMenu.ShowAndAddMysteryBoxItem(mysteryBox.CreateItem());
            localPlayer.ItemAddedEvent -= OnItemAdded;

            if (earnedSupportCharacter != null)
            {
                if (localPlayer.selectedSupportCharacter == null)
                {
                    localPlayer.selectedSupportCharacter = earnedSupportCharacter.supportCharacterDescription;
                }

                GameEventManager.instance.NotifyPurchasedSupportCharacter(earnedSupportCharacter);
                StartCoroutine(ShowEarnedSupportCharacter(earnedSupportCharacter));
            }

            MainController.instance.SaveGame();
            Refresh();
        }
    }

    private void OnItemAdded(BaseItem item, int count)
    {
        if (item is SupportCharacter)
        {
            earnedSupportCharacter = item as SupportCharacter;
        }
    }

    private IEnumerator ShowEarnedSupportCharacter(SupportCharacter earned)
    {
        yield return StartCoroutine(mysteryBoxMenu.menuBase.WaitUntilDeactivated());

        if (earned.level > 1)
        {
            Menus.instance.supportCharacterLevelUpPopup.Show(earned);
        }
        else
        {
            Menus.instance.supportCharacterUnlockedPopup.Show(earned);
        }
    }

    public void OnNextClicked()
    {
        List<SupportCharacter> ownedSupportCharacters = localPlayer.FindAllItemsWithType<SupportCharacter>();
        if (ownedSupportCharacters.Count > 0)
        {
            supportCharacter = ownedSupportCharacters[(ownedSupportCharacters.IndexOf(supportCharacter) + 1) % ownedSupportCharacters.Count];
            Refresh();
        }
    }

    public void OnSelectClicked()
    {
        if (supportCharacter != null)
        {
            localPlayer.selectedSupportCharacter = supportCharacter.supportCharacterDescription;
        }

        menuBase.Deactivate();
    }
}
