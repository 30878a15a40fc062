/*
 * Starts a tutorial with its text and icon when a living player enters, then deactivates so it
 * fires only once.
 */
using UnityEngine;

public class TutorialStart : MonoBehaviour
{
    public string tutorialText;
    public string tutorialIconName;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && !MainGame.instance.playerController.IsDead())
        {
            MainGame.instance.StartTutorial(tutorialText, tutorialIconName);

            gameObject.SetActive(false);
        }
    }
}
