/*
 * Quits the application on click.
 */
using UnityEngine;

public class QuitGameButton : MonoBehaviour
{
    public void OnClick()
    {
        Application.Quit();
    }
}
