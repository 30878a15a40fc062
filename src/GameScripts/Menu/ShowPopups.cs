/*
 * Shows a chain of popups in fixed order, each waiting until the previous one is deactivated: the
 * last-chance starter pack, the coin doubler, one level-up menu per pending level, the review
 * prompt, the stamp card, and finally the inbox if gifts are waiting. The chain restarts on each
 * enable after Start and on each resume from pause. TryShowing stops a running chain first, so two
 * never overlap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowPopups : MonoBehaviour
{

    /// <summary>
    /// Same pattern as the menus: the first OnEnable, which runs before Start, does nothing, and
    /// Start triggers the chain.
    /// </summary>
    private bool started;

    private void OnEnable()
    {
        if (this.started)
        {
            this.TryShowing();
        }
    }

    private void OnDisable()
    {
        this.StopAllCoroutines();
    }

    private void Start()
    {
        this.started = true;

        this.OnEnable();
    }

    public void TryShowing()
    {
        this.StopAllCoroutines();
        this.StartCoroutine(this.StartShowingPopups());
    }

    private IEnumerator StartShowingPopups()
    {
        if (Menus.instance.lastChanceStarterPackPopup.IsLastChance())
        {
            Menus.instance.lastChanceStarterPackPopup.menuBase.Activate();

            yield return this.StartCoroutine(Menus.instance.lastChanceStarterPackPopup.menuBase.WaitUntilDeactivated());
        }

        if (Menus.instance.coinDoublerPopup.ShouldAutoShow())
        {
            Menus.instance.coinDoublerPopup.menuBase.Activate();

            yield return this.StartCoroutine(Menus.instance.coinDoublerPopup.menuBase.WaitUntilDeactivated());
        }

        // Checked again after each level-up menu closes; e.g. two pending levels show the menu
        // twice.
        while (MainController.instance.localPlayer.CanLevelUp())
        {
            Menus.instance.levelUpMenu.Show();

            yield return this.StartCoroutine(Menus.instance.levelUpMenu.menuBase.WaitUntilDeactivated());
        }

        if (Menus.instance.reviewAppPopup.ShouldShow())
        {
            Menus.instance.reviewAppPopup.menuBase.Activate();

            yield return this.StartCoroutine(Menus.instance.reviewAppPopup.menuBase.WaitUntilDeactivated());
        }

        if (StampCardManager.instance.ShouldShowStampCard())
        {
            StampCardManager.instance.ShowStampCard();

            yield return this.StartCoroutine(Menus.instance.stampCardMenu.menuBase.WaitUntilDeactivated());
        }

        // The inbox is opened last and not waited on.
        if (GiftManager.instance.HasGifts(MainController.instance.facebookSocialPlatformManager))
        {
            Menus.instance.inboxMenu.Show();
        }
    }

    private void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            this.TryShowing();
        }
    }
}
