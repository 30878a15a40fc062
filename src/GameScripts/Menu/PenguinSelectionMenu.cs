/*
 * Runs the penguin selection screen: for the chosen penguin it shows the buy or play buttons, the
 * upgrade panel, the default stat, the energy hearts and the left and right arrows. The scene's
 * selection event feeds SetSelectedPenguinDescription, which looks up the owned PenguinItem and
 * then calls each Refresh method in turn. The item's level-change event and the per-frame Update
 * keep the upgrade panel and energy display current. OnEnable does its work only once started is
 * set, so the first pass runs from Start and later enables run it directly. Disabling
 * unsubscribes, remembers an owned selection and drops the item reference.
 */
using System.Collections;
using UnityEngine;
using Utils;

public class PenguinSelectionMenu : MenuElement
{
    /// <summary>
    /// Shown only when the selected penguin is owned.
    /// </summary>
    public GameObject upgradePanel;
    public StatUpgradeEntry[] statUpgradeEntries;
    public LevelUpgradeButton levelUpgradeButton;
    public GameObject defaultStatPanel;
    public Transform defaultStatIconContainer;
    public UILabel defaultStatLabel;
    public GameObject energyPanel;
    /// <summary>
    /// One heart per possible energy point; icons at or past the penguin's maxEnergy are hidden.
    /// </summary>
    public GameObject[] energyIcons;
    public UILabel energyTimerLabel;
    public BuyPenguinButton buyPenguinButton;
    public BuyPenguinCoinShopButton buyPenguinCoinShopButton;
    public GameObject playButton;
    public GameObject rightButton;
    public GameObject leftButton;

    /// <summary>
    /// The penguin on show, owned or not. It is set to null on disable so that the next enable
    /// always counts as a change.
    /// </summary>
    private PenguinDescription selectedPenguinDescription;
    /// <summary>
    /// The player's item for the selected description, or null when it isn't owned; every Refresh
    /// method branches on this.
    /// </summary>
    private PenguinItem selectedPenguinItem;

    /// <summary>
    /// Energy count the hearts were last drawn for; Update compares it with the item's live energy
    /// to decide when to redraw.
    /// </summary>
    private int penguinEnergy { get; set; }

    /// <summary>
    /// Unity calls OnEnable before Start, so this flag makes that first OnEnable a no-op and lets
    /// Start run the enable logic instead.
    /// </summary>
    private bool started;
    
    /// <summary>
    /// Added here and destroyed in OnDestroy; its popup chain reruns on each later enable of this
    /// game object.
    /// </summary>
    private ShowPopups showPopups;

    /// <summary>
    /// Activated each enable only once the player has played at least one game.
    /// </summary>
    public GameObject[] showAfterOneGame;
    
    void Awake ()
    {
        this.showPopups = this.gameObject.AddComponent<ShowPopups>();
    } 
    
    void OnDestroy ()
    {
        Destroy(this.showPopups);
    }

    void OnEnable ()
    {
        if (this.started)
        {
            this.SetSelectedPenguinDescription(PlayerSelectionScene.instance.selectedPenguinDescription);
        
            PlayerSelectionScene.instance.penguinSelectEvent += this.OnPenguinSelectEvent;

            if (PenguinSelectionCamera.instance != null)
            {
                PenguinSelectionCamera.instance.SetCameraEnabled(true);
            }

            // A ready ad is shown only if interstitials aren't disabled and the preload
            // requirements hold, otherwise nothing happens; when none is ready, one is preloaded
            // for a later enable.
            if (InterstitialAdManager.IsReadyToShow())
            {
                if (!BradevioMainController.instance.disableInterstitialAd)
                {
                    if (InterstitialAdManager.ArePreloadedAdRequirementsSatisfied())
                    {
                        InterstitialAdManager.AdDismissedEvent += this.OnAdDismissedEvent;
                        InterstitialAdManager.Show();
                    }
                }   
            }
            else
            {
                this.PreloadInterstitialAd();
            }

            bool showAfterOneGame = BradevioMainController.instance.HasPlayedAtLeastOneGame();

            foreach (GameObject o in this.showAfterOneGame)
            {
                o.SetActive(showAfterOneGame);
            }
        }
    }

    /// <summary>
    /// After an ad closes, the next one is preloaded, and the disable flag makes later enables skip
    /// showing it while the flag stays set.
    /// </summary>
    private void OnAdDismissedEvent()
    {
        this.PreloadInterstitialAd();

        BradevioMainController.instance.disableInterstitialAd = true;
    }

    private void PreloadInterstitialAd()
    {
        InterstitialAdManager.PreloadInterstitialAd(10001, false);
    }
    
    void OnDisable ()
    {
        // While the main controller reports quitting, all cleanup below is skipped, including the
        // unsubscriptions.
        if (MainController.instance.quit)
        {
            return;
        }

        PlayerSelectionScene.instance.penguinSelectEvent -= this.OnPenguinSelectEvent;
        
        if (PenguinSelectionCamera.instance != null)
        {
            PenguinSelectionCamera.instance.SetCameraEnabled(false);
        }
        
        InterstitialAdManager.AdDismissedEvent -= this.OnAdDismissedEvent;

        // Only an owned penguin becomes the last selected one; leaving while an unowned penguin is
        // shown keeps the earlier choice.
        if (MainController.instance.localPlayer.OwnsItem(this.selectedPenguinDescription))
        {
            MainController.instance.localPlayer.lastSelectedPenguin = this.selectedPenguinDescription;
        }

        this.RemoveSelectedPenguinItem();
        
        // Since SetSelectedPenguinDescription ignores a repeat, clearing this forces a full
        // refresh on re-enable even for the same penguin.
        this.selectedPenguinDescription = null;
    }
    
    void Start ()
    {
        // Set before calling OnEnable so its body runs this time.
        this.started = true;
        
        this.OnEnable();
    }

    private void OnPenguinSelectEvent(PenguinDescription penguinDescription)
    {
        this.SetSelectedPenguinDescription(penguinDescription);
    }

    private void OnPenguinLevelChangedEvent(PenguinItem penguinItem)
    {
        this.RefreshUpgradePanel();
    }
    
    public void SetSelectedPenguinDescription(PenguinDescription selectedPenguinDescription)
    {
        // Only a different description, including any after null, triggers the refresh.
        if (this.selectedPenguinDescription != selectedPenguinDescription)
        {
            this.selectedPenguinDescription = selectedPenguinDescription;
            this.RefreshSelectedPenguinItem();
        }
    }

    private void RefreshSelectedPenguinItem()
    {
        // Unsubscribing from the previous item first stops level changes of a penguin no longer
        // shown from refreshing this panel.
        this.RemoveSelectedPenguinItem();
        
        // A null result means the penguin isn't owned, which switches the panels below to the buy
        // layout.
        this.selectedPenguinItem = MainController.instance.localPlayer.FindItem(this.selectedPenguinDescription) as PenguinItem;

        if (this.selectedPenguinItem != null)
        {
            MainController.instance.localPlayer.Set_SelectedPenguinDescription(this.selectedPenguinDescription);
            
            this.selectedPenguinItem.LevelChangedEvent += this.OnPenguinLevelChangedEvent;
            
            // Seeded with the stored energy before RefreshEnerygy calls UpdateEnergy, so the
            // hearts animate only what that catch-up changes; e.g. stored 2, updated to 4: hearts
            // 0-1 start full and hearts 2 and 3 play the refill.
            this.penguinEnergy = this.selectedPenguinItem.energy;
        }

        // All of these read selectedPenguinItem, so it must be set first.
        this.RefreshBuyButton();
        this.RefreshUpgradePanel();
        this.RefreshDefaultStats();
        this.RefreshEnerygy();
        this.RefreshLeftRightButtons();
    }

    private void RemoveSelectedPenguinItem()
    {
        if (this.selectedPenguinItem != null)
        {
            this.selectedPenguinItem.LevelChangedEvent -= this.OnPenguinLevelChangedEvent;
            this.selectedPenguinItem = null;
        }
    }

    private void RefreshDefaultStats()
    {
        // Needs a non-null description; a penguin without a default stat hides the panel.
        StatUpgradeDescription defaultStat = this.selectedPenguinDescription.levels.GetDefaultStatUpgradeDescription();
            
        if (defaultStat != null)
        {
            this.defaultStatPanel.SetActive(true);

            string upgradeText = defaultStat.GetUpgradeText();

            // With no stat name the label is only the upgrade text; otherwise it is the localized
            // name, a space, then the text.
            if (string.IsNullOrEmpty(defaultStat.name))
            {
                this.defaultStatLabel.text = upgradeText;
            }
            else
            {
                this.defaultStatLabel.text = LocalizationUtils.Get(defaultStat.name) + " " + upgradeText;
            }

            // Old icons are cleared so icons don't pile up across selections.
            GameObjectUtils.DestroyAllChildren(this.defaultStatIconContainer);
            
            defaultStat.CreateIcon(this.defaultStatIconContainer);
        }
        else
        {
            this.defaultStatPanel.SetActive(false);
        }
    }
    
    private void RefreshBuyButton()
    {
        // Three layouts: owned shows only Play; unowned and purchasable shows the buy button set
        // to this penguin; unowned and not purchasable shows the coin shop button.
        if (this.selectedPenguinItem == null)
        {
            this.playButton.SetActive(false);

            if (this.selectedPenguinDescription.isPurchasable)
            {
                this.buyPenguinButton.gameObject.SetActive(true);

                this.buyPenguinButton.SetPenguinDescription(this.selectedPenguinDescription);

                this.buyPenguinCoinShopButton.gameObject.SetActive(false);
            }
            else
            {
                this.buyPenguinButton.gameObject.SetActive(false);

                this.buyPenguinCoinShopButton.gameObject.SetActive(true);
            }
        }
        else
        {
            this.playButton.SetActive(true);
            this.buyPenguinButton.gameObject.SetActive(false);
            this.buyPenguinCoinShopButton.gameObject.SetActive(false);
        }
    }
    
    private void RefreshUpgradePanel()
    {
        // Also reached from the item's LevelChangedEvent, so a level-up redraws the stats in
        // place.
        if (this.selectedPenguinItem == null)
        {
            this.upgradePanel.SetActive(false);
        }
        else
        {
            this.upgradePanel.SetActive(true);

            this.levelUpgradeButton.SetPenguinItem(this.selectedPenguinItem);

            foreach (StatUpgradeEntry statUpgradeEntry in this.statUpgradeEntries)
            {
                statUpgradeEntry.Refresh(this.selectedPenguinItem);
            }
        }
    }

    private void RefreshEnerygy()
    {
        if (this.selectedPenguinItem == null)
        {
            // AnimateEnergyChange is the only coroutine this component starts, so this ends a
            // heart animation left from the previous penguin.
            this.StopAllCoroutines();
            this.energyPanel.SetActive(false);
        }
        else
        {
            // Brings the item's energy up to the current time before anything is drawn.
            this.selectedPenguinItem.UpdateEnergy(DateTimeManager.instance.Now);
            
            this.energyPanel.SetActive(true);
            
            this.RefreshEnergyIcons();
            
            this.RefreshEnergyTimerLabel();
        }
    }

    private void RefreshEnergyIcons()
    {
        // Hearts are first drawn at the old count; e.g. maxEnergy 5 with 8 icons hides icons 5-7,
        // and with penguinEnergy 4 icons 0-3 play full and icon 4 empty.
        for (int i = 0; i < this.energyIcons.Length; i++)
        {
            if (i >= this.selectedPenguinItem.penguinDescription.maxEnergy)
            {
                this.energyIcons[i].SetActive(false);
            }
            else
            {
                this.energyIcons[i].SetActive(true);

                if (i < this.penguinEnergy)
                {
                    this.energyIcons[i].animation.Play("heart_full");
                }
                else
                {
                    this.energyIcons[i].animation.Play("heart_empty");
                }   
            }
        }
        
        // Stops an earlier animation so two coroutines never play on the same hearts.
        this.StopAllCoroutines();
        
        this.StartCoroutine(this.AnimateEnergyChange(this.penguinEnergy));

        // Updated at once rather than when the animation ends, so Update doesn't start the same
        // change again next frame.
        this.penguinEnergy = this.selectedPenguinItem.energy;
    }

    private IEnumerator AnimateEnergyChange(int fromEnergy)
    {
        // Steps one heart every 0.2 s from the drawn count to the live count; e.g. from 4 down to
        // 2 empties icon 3, then icon 2.
        if (this.selectedPenguinItem.energy > fromEnergy)
        {
            for (int i = fromEnergy; i < this.selectedPenguinItem.energy; i++)
            {
                Animation energyAnimation = this.energyIcons[i].animation;
            
                energyAnimation.Play("heart_refill");
            
                yield return new WaitForSeconds(0.2f);
                
                fromEnergy++;
            }
        }
        else if (this.selectedPenguinItem.energy < fromEnergy)
        {
            for (int i = fromEnergy - 1; i >= this.selectedPenguinItem.energy; i--)
            {
                Animation energyAnimation = this.energyIcons[i].animation;
            
                energyAnimation.Play("heart_empty");
            
                yield return new WaitForSeconds(0.2f);
                
                fromEnergy--;
            }
        }
        
        // Update charging icon
        if (this.selectedPenguinItem.IsEnergyRegenerating() && this.selectedPenguinItem.energy < this.selectedPenguinItem.penguinDescription.maxEnergy)
        {
            // After the steps, the first empty heart shows charging while energy regenerates below
            // the maximum.
            this.energyIcons[this.selectedPenguinItem.energy].animation.Play("heart_charging");
        }
    }

    private void RefreshEnergyTimerLabel()
    {
        // Called every frame from Update while a penguin is owned, so the countdown stays current.
        if (this.selectedPenguinItem.IsEnergyRegenerating())
        {
            this.energyTimerLabel.gameObject.SetActive(true);
            
            float timeToNextEnergyRegen = this.selectedPenguinItem.GetTimeToNextEnergyRegen(DateTimeManager.instance.Now);
            string timeString = TimeUtils.GetTimeStringInHoursOrMinutesOrSeconds(timeToNextEnergyRegen, TimeUnitStringFormat.Short);

            // The replacement must be set before Get, which fills it into the "MoreInTime" text.
            LocalizationUtils.SetTempReplacementText("time", timeString);

            this.energyTimerLabel.text = LocalizationUtils.Get("MoreInTime");
        }
        else
        {
            this.energyTimerLabel.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Reruns the full refresh for the current description, whatever is passed, so a just-bought
    /// penguin switches from the buy to the owned layout.
    /// </summary>
    public void OnPenguinUnlocked(PenguinDescription penguinDescription)
    {
        this.RefreshSelectedPenguinItem();
    }
    
    private void RefreshLeftRightButtons()
    {
        // Each arrow shows only when the scene reports more penguins in that direction.
        this.rightButton.SetActive(PlayerSelectionScene.instance.HasMorePenguinToTheRight());
        
        this.leftButton.SetActive(PlayerSelectionScene.instance.HasMorePenguinToTheLeft());
    }
    
    void Update ()
    {
        if (this.selectedPenguinItem != null)
        {
            this.selectedPenguinItem.UpdateEnergy(DateTimeManager.instance.Now);

            // Hearts are redrawn only when the live energy differs from the drawn count; the timer
            // label updates every frame.
            if (this.penguinEnergy != this.selectedPenguinItem.energy)
            {
                this.RefreshEnergyIcons();
            }
            
            this.RefreshEnergyTimerLabel();
        }
        
        // The quit prompt opens only while this menu is the active one, not over other menus.
        if (Input.GetKeyDown(KeyCode.Escape) && UIController.instance.GetActiveMenu() == this.menuBase)
        {
            Menus.instance.generalConfirmMenu.Show(LocalizationUtils.Get("Do you really want to quit the game?"), this.OnQuitConfirmed);
        }
    }

    private void OnQuitConfirmed(bool confirmed)
    {
        // Quits once a shown ad is dismissed, or at once when no ad is ready or its requirements
        // fail; unlike OnEnable, the disable flag isn't checked here.
        if (confirmed)
        {
            if (InterstitialAdManager.IsReadyToShow())
            {
                if (InterstitialAdManager.ArePreloadedAdRequirementsSatisfied())
                {
                    InterstitialAdManager.AdDismissedEvent += () =>
                        {
                            Application.Quit();
                        };

                    InterstitialAdManager.Show();
                }
                else
                {
                    Application.Quit();
                }
            }
            else
            {
                Application.Quit();
            }
        }
    }
}
