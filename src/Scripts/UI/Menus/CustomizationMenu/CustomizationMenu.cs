/*
 * Builds and manages the grid of ClothingItemEntry buttons for whichever penguin is selected in
 * PlayerSelectionScene. The grid is rebuilt on start, on every later enable, and on each
 * penguin-select event while the menu is enabled. Each rebuild first cancels any preview, then
 * creates one entry per clothing item the database lists for that penguin. Entries call back into
 * this menu to find the selected or previewed entry and to redraw the selected penguin's parts
 * through its SelectionPenguinController.
 */
using System.Collections.Generic;
using Utils;
using UnityEngine;

public class CustomizationMenu : MonoBehaviour {
    public GameObject clothingItemButtonPrefab; // Prefab of clothing item buttons that appear in grid

    UIGrid grid;
    UIDraggablePanel draggablePanel;
    /// <summary>
    /// Set at the end of Start, so OnEnable skips the first enable, when the grid and panel have
    /// not yet been looked up.
    /// </summary>
    bool started;
    PenguinSelectionMenu _penguinSelectionMenu;
    /// <summary>
    /// One entry per clothing item of the current penguin, in database order; null until the first
    /// build.
    /// </summary>
    ClothingItemEntry[] clothingItemEntries;
    public SelectionPenguinController selectedPenguinController;

    void Start() {
        draggablePanel = GetComponentInChildren<UIDraggablePanel>();
        grid = GetComponentInChildren<UIGrid>();
        UIPanel panel = draggablePanel.GetComponent<UIPanel>();
        NGUIUtils.SetUIPanelClippingWidthToScreenWidth(panel);
        SetSelectedPenguinDescription(PlayerSelectionScene.instance.selectedPenguinDescription);
        started = true;
    }

    void OnEnable() {
        if (started) {
            SetSelectedPenguinDescription(PlayerSelectionScene.instance.selectedPenguinDescription);
        }
        // Added on every enable and removed in OnDisable, so the handler is registered once per
        // enabled period.
        PlayerSelectionScene.instance.penguinSelectEvent += OnPenguinSelectEvent;
    }

    void OnDisable() {
        // Redraws the penguin from its used items, so parts shown only by a preview are not left
        // on it when the menu closes.
        RefreshSelectedPenguinParts();
        PlayerSelectionScene.instance.penguinSelectEvent -= OnPenguinSelectEvent;
    }

    public PenguinSelectionMenu penguinSelectionMenu {
        get {
            if (_penguinSelectionMenu == null) {
                _penguinSelectionMenu = GetComponent<PenguinSelectionMenu>();
            }
            return _penguinSelectionMenu;
        }
    }

    void OnPenguinSelectEvent(PenguinDescription penguinDescription) {
        SetSelectedPenguinDescription(penguinDescription);
    }

    public void SetSelectedPenguinDescription(PenguinDescription selectedPenguinDescription) {
        // Cancelled before the old entries are destroyed, while the previewed entry can still
        // revert the penguin's parts.
        CancelPreviewingClothingItem();
        selectedPenguinController = PlayerSelectionScene.instance.selectedPenguinController;

        // Immediate destruction removes the old buttons at once, so the Reposition in
        // ResetPosition lays out only the new ones.
        GameObjectUtils.DestroyAllChildrenImmediate(grid.transform);
        List<ClothingItemDescription> clothingItemDescriptions = ClothingItemDatabase.GetClothingItemDescriptionsForPenguin(selectedPenguinDescription.id);
        clothingItemEntries = new ClothingItemEntry[clothingItemDescriptions.Count];
        for (int i = 0; i < clothingItemDescriptions.Count; i++) {
            GameObject gameObject = GameObjectUtils.InstantiateGameObject(clothingItemButtonPrefab, grid.transform);
            ClothingItemEntry clothingItemEntry = gameObject.GetComponent<ClothingItemEntry>();
            clothingItemEntry.SetClothingItemDescription(clothingItemDescriptions[i]);
            clothingItemEntries[i] = clothingItemEntry;
        }
        ResetPosition();
    }

    /// <summary>
    /// Re-evaluates each entry's lock icon; does nothing before the grid is first built.
    /// </summary>
    void OnPenguinUnlocked(PenguinDescription penguinDescription) {
        if (clothingItemEntries != null) {
            foreach (ClothingItemEntry clothingItemEntry in clothingItemEntries) {
                clothingItemEntry.RefreshLock();
            }
        }
    }

    /// <summary>
    /// Re-lays out the grid children and scrolls the draggable panel back to its start.
    /// </summary>
    public void ResetPosition() {
        grid.Reposition();
        draggablePanel.ResetPosition();
    }

    public void RefreshSelectedPenguinParts() {
        selectedPenguinController.RefreshPenguinParts();
    }

    /// <summary>
    /// Returns the first entry whose background is the preview sprite, or null when there is none
    /// or the grid has not been built.
    /// </summary>
    public ClothingItemEntry GetPreviewingClothingItemEntry() {
        if (clothingItemEntries != null) {
            foreach (ClothingItemEntry clothingItemEntry in clothingItemEntries) {
                if (clothingItemEntry.IsPreviewing()) {
                    return clothingItemEntry;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first entry whose item is in the player's used items, or null.
    /// </summary>
    public ClothingItemEntry GetSelectedClothingItemEntry() {
        foreach (ClothingItemEntry clothingItemEntry in clothingItemEntries) {
            if (clothingItemEntry.IsSelected()) {
                return clothingItemEntry;
            }
        }
        return null;
    }

    public void CancelPreviewingClothingItem() {
        ClothingItemEntry previewingClothingEntry = GetPreviewingClothingItemEntry();
        if (previewingClothingEntry != null) {
            previewingClothingEntry.Cancel();
        }
    }

    /// <summary>
    /// Cancel on a selected entry removes its item from the used items and redraws the penguin.
    /// </summary>
    public void DeselectSelectedClothingItem() {
        ClothingItemEntry selectedClothingEntry = GetSelectedClothingItemEntry();
        if (selectedClothingEntry != null) {
            selectedClothingEntry.Cancel();
        }
    }
}
