/*
 * Represents one clothing item as a button in the customization grid and drives its three visual
 * states: plain, previewed and selected. Selection is not stored here; it is read from the local
 * player's used items. Preview is recorded only by the button background showing previewSprite.
 * Clicks go through OnClick, which cancels, selects or previews the item. Purchases go through
 * TryToPurchase, which then tries to select. Entries find their CustomizationMenu through the
 * parent chain and use it to look up the other selected or previewed entry and to redraw the
 * penguin's parts.
 */
using UnityEngine;

public class ClothingItemEntry : MenuElement {
    public ClothingItemDescription clothingItemDescription;
    public string selectedSprite = "PowerupContainerSelected";
    public string previewSprite = "PowerupContainerPreview";
    public UILabel nameLabel;
    public UILabel costLabel;
    public GameObject buyButton;
    public GameObject lockIcon;
    public Transform iconContainer;
    public UISprite buttonBackgroundSprite;
    public AudioClip buyAudioClip;
    public AudioClip selectAudioClip;
    public AudioClip cancelAudioClip;

    CustomizationMenu _customizationMenu;
    /// <summary>
    /// Background sprite the prefab starts with, captured in Awake before any state change so
    /// Cancel and Refresh can restore it.
    /// </summary>
    string defaultBackgroundSprite;
    LocalPlayer localPlayer;

    void Awake() {
        localPlayer = MainController.instance.localPlayer;
        defaultBackgroundSprite = buttonBackgroundSprite.spriteName;
        // The buy button starts hidden; it is shown only from the preview branch of OnClick.
        SetBuyButtonActive(false);
    }
    
    public void OnEnable() {
        Refresh();
    }

    /// <summary>
    /// Found lazily, starting from the parent because entries are instantiated under the grid, and
    /// cached after the first lookup.
    /// </summary>
    public CustomizationMenu customizationMenu {
        get {
            if (_customizationMenu == null) {
                _customizationMenu = Utils.GameObjectUtils.FindComponentInSelfAndParent<CustomizationMenu>(transform.parent.gameObject);
            }
            return _customizationMenu;
        }
    }

    public void SetClothingItemDescription(ClothingItemDescription clothingItemDescription) {
        this.clothingItemDescription = clothingItemDescription;
        Refresh();
    }

    /// <summary>
    /// Does nothing until a description is set. Otherwise it fills the name and cost, adds the
    /// item's icon under iconContainer when the database returns one, and picks the selected or
    /// default background from the player's used items. As a result, a previewed look is cleared.
    /// </summary>
    public void Refresh() {
        if (clothingItemDescription != null) {
            nameLabel.text = Utils.LocalizationUtils.Get(clothingItemDescription.name);
            costLabel.text = clothingItemDescription.GetCoinCost().ToString();
            GameObject iconObject = GameObjectDatabase.instance.InstantiateGameObject(clothingItemDescription.iconName);
            if (iconObject != null) {
                Utils.GameObjectUtils.AttachGameObjectToParent(iconObject.transform, iconContainer, true);
            }

            if (IsSelected()) {
                SetButtonBackgroundSprite(selectedSprite);
            }
            else {
                SetButtonBackgroundSprite(defaultBackgroundSprite);
            }

            RefreshLock();
        }
    }

    public void RefreshLock() {
        // The lock is shown only for an item the player does not own while the selected penguin is
        // locked; owned items never show it.
        if (!localPlayer.OwnsItem(clothingItemDescription, 1)) {
            lockIcon.SetActive(PlayerSelectionScene.instance.IsSelectedPenguinLocked());
        }
        else {
            lockIcon.SetActive(false);
        }
    }

    /// <summary>
    /// Selects only an unselected item the player already has. The other selected entry and any
    /// preview are cancelled first, so their parts are reverted before this item is added to used
    /// items and the penguin parts are redrawn.
    /// </summary>
    public bool TryToSelect() {
        if (!IsSelected()) {
            Item.BaseItem clothingItem = localPlayer.FindItem(clothingItemDescription);
            if (clothingItem != null) {
                // Cancel whatever was preivously selected
                ClothingItemEntry selectedClothingItemEntry = customizationMenu.GetSelectedClothingItemEntry();
                if (selectedClothingItemEntry != null) {
                    selectedClothingItemEntry.Cancel();
                }

                // When this entry is itself being previewed, as after TryToPurchase, this resets
                // its background to default and hides its buy button; the selected sprite is set
                // just below.
                customizationMenu.CancelPreviewingClothingItem();

                // Update the player's used items and refresh penguin parts
                localPlayer.AddUsedItem(clothingItem);
                customizationMenu.RefreshSelectedPenguinParts();

                SetButtonBackgroundSprite(selectedSprite);

                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Selection state comes from the player's used items, not from the background sprite.
    /// </summary>
    public bool IsSelected() {
        return localPlayer.IsItemUsed(clothingItemDescription);
    }

    public bool IsAffordable() {
        return localPlayer.CanAffordItem(clothingItemDescription);
    }

    public bool CanPurchase() {
        return IsAffordable() && !localPlayer.OwnsItem(clothingItemDescription, 1);
    }

    /// <summary>
    /// Buys a fresh item built from the description, but only when affordable. If PurchaseItem
    /// reports success, it tries to select the item, hides the buy button and plays the buy sound.
    /// Returns false when the item is unaffordable or the purchase fails.
    /// </summary>
    public bool TryToPurchase() {
        if (IsAffordable()) {
            Item.BaseItem item = clothingItemDescription.CreateItem();
            if (localPlayer.PurchaseItem(item, new SpendEventSource(SpendEventSourceType.Others))) {
                TryToSelect();

                SetBuyButtonActive(false);
                if (buyAudioClip != null) {
                    NGUITools.PlaySound(buyAudioClip);
                }
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Four cases are checked in this order. A selected item is deselected, and any other preview
    /// is dropped. A previewed item has its preview cancelled. An owned item is selected. Anything
    /// else is previewed, showing its parts on the penguin along with the buy button.
    /// </summary>
    public void OnClick() {
        if (IsSelected()) {
            customizationMenu.CancelPreviewingClothingItem();
            Cancel();
            if (cancelAudioClip != null) {
                NGUITools.PlaySound(cancelAudioClip);
            }
        }
        else if (IsPreviewing()) {
            Cancel();
            if (cancelAudioClip != null) {
                NGUITools.PlaySound(cancelAudioClip);
            }
        }
        else if (localPlayer.OwnsItem(clothingItemDescription, 1)) {
            if (TryToSelect() && selectAudioClip != null) {
                NGUITools.PlaySound(selectAudioClip);
            }
        }
        else {
            customizationMenu.CancelPreviewingClothingItem();
            
            // Preview swaps parts directly on the penguin controller without touching used items.
            // The selected entry's parts are hidden and this item's parts are shown, so
            // RefreshSelectedPenguinParts later restores the real outfit.
            SelectionPenguinController controller = PlayerSelectionScene.instance.selectedPenguinController;
            ClothingItemEntry selectedClothingItemEntry = customizationMenu.GetSelectedClothingItemEntry();
            if (selectedClothingItemEntry != null) {
                controller.SetPenguinPartsVisible(selectedClothingItemEntry.clothingItemDescription.partNames, false);
            }
            controller.SetPenguinPartsVisible(clothingItemDescription.partNames, true);

            SetBuyButtonActive(true);
            SetButtonBackgroundSprite(previewSprite);
            if (selectAudioClip != null) {
                NGUITools.PlaySound(selectAudioClip);
            }
        }
    }

    /// <summary>
    /// Reverts whichever state the entry is in; a plain entry is left untouched. Both branches
    /// redraw the penguin parts from the player's used items.
    /// </summary>
    public void Cancel() {
        if (IsSelected()) { // Revert back to what we had previously
            MainController.instance.localPlayer.RemoveUsedItem(clothingItemDescription);
            customizationMenu.RefreshSelectedPenguinParts();
            SetButtonBackgroundSprite(defaultBackgroundSprite);
        }
        else if (IsPreviewing()) {
            SetBuyButtonActive(false); // We've just cancelled it, so we want to hide the buy button
            customizationMenu.RefreshSelectedPenguinParts();
            SetButtonBackgroundSprite(defaultBackgroundSprite);
        }
    }

    /// <summary>
    /// Preview state lives only in the background sprite name, so anything that changes the sprite,
    /// such as Refresh or TryToSelect, also ends or starts a preview.
    /// </summary>
    public bool IsPreviewing() {
        return buttonBackgroundSprite.spriteName == previewSprite;
    }

    void SetButtonBackgroundSprite(string spriteName) {
        buttonBackgroundSprite.spriteName = spriteName;
        // Resizes the sprite to the native size of its new image.
        buttonBackgroundSprite.MakePixelPerfect();
    }

    /// <summary>
    /// Showing is refused while the selected penguin is locked; hiding always happens.
    /// </summary>
    void SetBuyButtonActive(bool active) {
        if (active) {
            if (!PlayerSelectionScene.instance.IsSelectedPenguinLocked()) {
                buyButton.SetActive(active);
            }
        }
        else {
            buyButton.SetActive(false);
        }
    }
}
