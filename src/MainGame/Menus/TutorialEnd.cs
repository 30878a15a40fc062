/*
 * Trigger at the end of a tutorial section. When the player enters, a failed check restarts the
 * tutorial. Otherwise a living player who is in a tutorial completes it at the end of the frame,
 * and the trigger then deactivates.
 */
using UnityEngine;
using System.Collections;

public class TutorialEnd : MonoBehaviour
{
    public bool lastTutorial = false;

    /// <summary>
    /// The base check never fails; subclasses override it.
    /// </summary>
    public virtual bool HasFailed()
    {
        return false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (HasFailed())
            {
                MainGame.instance.RestartTutorial();
            }
            else if (MainGame.instance.IsInTutorial() && !MainGame.instance.playerController.IsDead())
            {
                StartCoroutine(CompleteTutorial());
            }
        }
    }

    IEnumerator CompleteTutorial()
    {
        yield return new WaitForEndOfFrame();

        MainGame.instance.CompleteTutorial(lastTutorial);

        gameObject.SetActive(false);
    }
}
