/*
 * Starts a run: stops the menu music, closes this menu and loads the main game scene. The loading
 * coroutine runs on the main controller object, so it keeps going after this menu is deactivated
 * and the root scene is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartButton : MenuElement
{
    public void OnClick()
    {
        MenuBgMusicPlayer.StopBgMusic();

        this.menuBase.Deactivate();

        BradevioMainController.instance.StartCoroutine(this.LoadScene());
    }

    private IEnumerator LoadScene()
    {
        BradevioMainController.instance.DestroyRootScene();
        
        Menus.instance.resourcePanel.SetActive(false);
        
        Menus.instance.loadingScreen.SetActive(true);

        // Track prefabs are precached while the loading screen is showing, before the game scene
        // is set.
        yield return BradevioMainController.instance.StartCoroutine(MainGame.PrecacheTrackPrefabs());
        
        BradevioMainController.instance.SetRootScene("Scenes/MainGame");

        Menus.instance.loadingScreen.SetActive(false);
    }
}
