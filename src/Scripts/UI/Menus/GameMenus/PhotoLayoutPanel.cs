/*
 * Fills the photo layout with the selected penguin, dressed in its parts and running, plus the
 * support character when one was chosen. Each model gets its container's layer, so the camera for
 * that layer draws it. The containers are emptied before filling in Start and again on disable.
 */
using UnityEngine;
using Utils;

public class PhotoLayoutPanel : MonoBehaviour {
    public Transform penguinContainer;
    public Transform helperContainer;

    void Start() {
        // Emptying first drops any models already in the containers.
        EmptyContainers();

        AddPenguin(MainGame.instance.selectedPenguin.penguinDescription);
        if (MainGame.instance.selectedSupportCharacter != null) {
            AddHelper(MainGame.instance.selectedSupportCharacter.supportCharacterDescription);
        }
    }
    
    void AddPenguin(PenguinDescription penguinDescription) {
        GameObject selectionPenguinGameObject = GameObjectUtils.InstantiateGameObject(penguinDescription.selectionPenguinName, penguinContainer);
        penguinDescription.SetupPenguinParts(selectionPenguinGameObject);
        GameObjectUtils.SetLayerRecursively(selectionPenguinGameObject.transform, penguinContainer.gameObject.layer);
        // Only the run animation plays here, with no wave before it.
        selectionPenguinGameObject.animation.Play("SelectionPenguinRun");
    }

    void AddHelper(SupportCharacterDescription helperDescription) {
        GameObject selectionHelperGameObject = GameObjectUtils.InstantiateGameObject(helperDescription.selectionPrefab, helperContainer);
        GameObjectUtils.SetLayerRecursively(selectionHelperGameObject.transform, helperContainer.gameObject.layer);
    }

    void OnDisable() {
        EmptyContainers();
    }

    void EmptyContainers() {
        GameObjectUtils.DestroyAllChildren(penguinContainer);
        GameObjectUtils.DestroyAllChildren(helperContainer);
    }
}
