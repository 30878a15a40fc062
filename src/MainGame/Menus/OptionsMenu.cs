/*
 * On each enable, shows the in-game buttons when a MainGame instance exists and the menu buttons
 * otherwise, never both sets.
 */
using UnityEngine;

public class OptionsMenu : MonoBehaviour
{
    public GameObject[] inGameButtons;
    public GameObject[] menuButtons;

    void OnEnable()
    {
        bool isInGame = MainGame.instance != null;

        foreach(GameObject go in inGameButtons)
        {
            go.SetActive(isInGame);
        }

        foreach(GameObject go in menuButtons)
        {
            go.SetActive(!isInGame);
        }
    }
}
