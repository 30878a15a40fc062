/*
 * Listens to the local player's item-added event from Start until destruction. It opens the
 * character unlock menu whenever the added item's description is a PenguinDescription; other items
 * and the count are ignored.
 */
using UnityEngine;
using Item;

public class ShowCharacterUnlockMenu : MonoBehaviour
{
    void Start()
    {
        MainController.instance.localPlayer.ItemAddedEvent += OnItemAddedEvent;
    }

    void OnDestroy()
    {
        MainController.instance.localPlayer.ItemAddedEvent -= OnItemAddedEvent;
    }

    private void OnItemAddedEvent(BaseItem item, int count)
    {
        PenguinDescription penguinDescription = item.description as PenguinDescription;
        if (penguinDescription != null)
        {
            Menus.instance.characterUnlockMenu.Show(penguinDescription);
        }
    }
}
