/*
 * Runs one play session of an endless runner. It keeps a rolling list of track sections ahead of
 * the player and tracks coins, score, the flight meter and collected letters. It also drives the
 * pause, death, extra-life, tutorial, flight and freeze flows. Start wires menu events and the
 * support character, then Restart resets per-run state, builds the first track sections, picks the
 * penguin, caches stat upgrades and applies preselected boosters. Each LateUpdate during play
 * advances the current section, drops sections far behind, appends at most one new section and
 * refreshes skybox state. Stat upgrades are cached in RefreshStatUpgrades and read through
 * GetUpgradedValue, so that cache must be built before any upgraded lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utils;
using Powerups;
using Item;
using Social;
using EventExtension;

public class MainGame : SingletonBehaviour
{
	public int playerLayer;
	public int ragdollLayer;
	public int noCollisionLayer;
	/// <summary>
	/// Horizontal track length that CreateMissingTrackSections tries to keep ahead of the player,
	/// compared against GetVisibleTrackLength.
	/// </summary>
	public int visibleTrackLength = 130;
	/// <summary>
	/// Hard cap on activeTrackSections.Count; creation stops here even when the visible length is
	/// still short.
	/// </summary>
	public int maxSections = 16;
	/// <summary>
	/// Capacity handed to the effect GameObjectPoolGroup built in Awake.
	/// </summary>
	public int maxEffectPoolObjects = 10;
	public LayerMask trackSurfaceLayerMask;
	public MonsterController playerController;
	public Transform skyBoxContainer;
	public GameObject defaultSkyBox;
	public GameObject flightSkyBox;
	public BlobShadow supportCharacterBlobShadow;
	public GameObject hudPanel;
	public GameObject gameOverPanel;
	public GameObject resumeCountDownPanel;
	public IceBlockTapPanel iceBlockTapPanel;
	public TutorialPanel tutorialPanel;
	public BigTextPanel bigTextPanel;
	public FriendScoreMarker friendScoreMarker;
	public Transform dynamicUI;
	public PowerupCountDownPanel powerupCountDownPanel;
	public GameObject pauseButton;
    public Camera uiCamera;
	public GameObjectPoolGroup effectPoolGroup;
	/// <summary>
	/// Static, so it outlives this component; ApplyPreselectedBoosters consumes and clears it
	/// during Restart, and Restart also checks it to skip the tutorial when the rocket powerup is
	/// preselected.
	/// </summary>
	public static List<Powerups.PowerupDescription> preselectedPowerups = new List<Powerups.PowerupDescription>();
	/// <summary>
	/// Ordered from the section furthest behind (index 0, removed first) to the newest; each
	/// section links forward through nextTrackSection.
	/// </summary>
	public List<TrackSections.TrackSection> activeTrackSections;
	public TrackSections.TrackSection currentTrackSection;
	public FishPickupGenerator fishPickupGenerator;
	public TrackGenerator trackGenerator;
	/// <summary>
	/// Incremented once per Start, never reset here.
	/// </summary>
	public static int gamesStartedCount = 0;
	public LevelContext levelContext;

	bool _gamePaused;
	/// <summary>
	/// Time.timeScale saved when pausing, so unpausing restores the speed the game had, not a fixed
	/// 1.
	/// </summary>
	float gamePausedTimeScale;
	
	/// <summary>
	/// Non-null means a tutorial is running; GetRemoveTrackCount anchors on it so the tutorial
	/// restart section is not destroyed while the player moves on.
	/// </summary>
	public TrackSections.TrackSection currentTutorialTrackSection;
	/// <summary>
	/// Set by StartTutorial and used by RestartTutorial to respawn the player.
	/// </summary>
	public Vector3 tutorialRestartPosition;
	
	float _coins;
	float _bonusScore;
	float _starScore;
	float _flightMeter;
	int _extraLifeUsed;
	
	public SupportCharacter selectedSupportCharacter;
    public PenguinItem selectedPenguin;
	
	/// <summary>
	/// Non-null while the flight start animation plays; IsInFlightMode counts that as flight so the
	/// meter cannot trigger a second entry.
	/// </summary>
	GameObject flightModeStartAnimationGameObject;
	/// <summary>
	/// Keyed by the concrete upgrade type; rebuilt on each Restart by RefreshStatUpgrades.
	/// </summary>
	Dictionary<Type, StatUpgradeDescription> cachedStatUpgrades;
	/// <summary>
	/// Dirty flag set whenever sections are added or removed; LateUpdate calls
	/// UpdateOnTrackChanged, which clears it.
	/// </summary>
	bool tracksChanged;
	
	public CollectLetterTask collectLetterTask;
	public bool haveCoinDoubler;
	
	/// <summary>
	/// Static list that holds references to loaded track prefabs; null makes Start run the
	/// precache, and OnDestroy sets it back to null.
	/// </summary>
	static List<GameObject> cachedTrackPrefabs;
	
	public List<Item.BaseItem> itemsCollected = new List<Item.BaseItem>();
	/// <summary>
	/// Filled from the active collect-letter task in Restart; AddLetterCollected moves letters from
	/// here to lettersCollected.
	/// </summary>
	public List<char> lettersLeft = new List<char>();
	public List<char> lettersCollected = new List<char>();
	
	public event Action FlightMeterUpdatedEvent;
	public event Action<float> CoinsUpdatedEvent;
	public event Action<float> ScoreUpdatedEvent;

	/// <summary>
	/// Stored value is clamped to 0..1; for example setting 1.2 from 0.8 stores 1.0, fires
	/// FlightMeterUpdatedEvent and calls EnterFlightMode unless flight is already active.
	/// </summary>
	public float flightMeter
	{
		get
		{
			return _flightMeter;
		}
		
		set
		{
			if (_flightMeter != value)
			{
				_flightMeter = Mathf.Clamp(value, 0.0f, 1.0f);
				FlightMeterUpdatedEvent.Fire();
				
				if (flightMeter >= 1.0f && !IsInFlightMode())
				{
					EnterFlightMode();
				}
			}
		}
	}
	
	/// <summary>
	/// Snapshot of the local player's high score taken at Restart, before ShowGameOverMenu may
	/// raise it.
	/// </summary>
	public float prevHighScore
	{
		get; private set;
	}

	public int tokens
	{
		get; set;
	}
	
	/// <summary>
	/// Sum of distance, star and bonus score, for example 500 + 120 + 30 = 650; distance changes
	/// without firing ScoreUpdatedEvent, which is why LateUpdate fires it every frame.
	/// </summary>
	public float score
	{
		get { return distance + starScore + bonusScore; }
	}

	/// <summary>
	/// Fires ScoreUpdatedEvent with the full score, not the bonus part.
	/// </summary>
	public float bonusScore
	{
		get
		{
			return _bonusScore;
		}
		
		set
		{
			if (_bonusScore != value)
			{
				_bonusScore = value;
				ScoreUpdatedEvent.Fire(score);
			}
		}
	}

	/// <summary>
	/// Private setter; outside Restart, which writes the backing field, only AddStarScore changes
	/// it.
	/// </summary>
	public float starScore
	{
		get
		{
			return _starScore;
		}
			
		private set
		{
			if (_starScore != value)
			{
				_starScore = value;
				ScoreUpdatedEvent.Fire(score);
			}
		}
	}

	public int bonusModeCount {get; set;}

    public int powerupsCollected { get; set; }

    public int extraLifeUsed
    {
        get { return _extraLifeUsed; }
    }

    /// <summary>
    /// Reads from levelContext, so it is 0 until Restart has created one.
    /// </summary>
    public float distance
	{
		get
		{
			if (levelContext != null)
			{
				return levelContext.distanceTravelled;
			}
			else
			{
				return 0;
			}
		}
	}
	
	/// <summary>
	/// Kept as a float so fractional rewards accumulate; ShowGameOverMenu floors it when banking
	/// coins.
	/// </summary>
	public float coins
	{
		get
		{
			return _coins;
		}
		
		set
		{
			if (_coins != value)
			{
				_coins = value;

				CoinsUpdatedEvent.Fire(_coins);
			}
		}
	}
	
	/// <summary>
	/// Singleton lookup; registration happens in Awake and removal in OnDestroy.
	/// </summary>
	public static MainGame instance
	{
		get { return GetInstance<MainGame>(); }
	}
	
	/// <summary>
	/// Registers the singleton first, then builds the pool group and both generators so they exist
	/// before Start calls Restart; the UI camera is the one rendering MainController's UI layer.
	/// </summary>
	public void Awake()
	{
		RegisterInstance();
		effectPoolGroup = new GameObjectPoolGroup(maxEffectPoolObjects, transform);
		uiCamera = CameraUtils.GetCameraForLayer(MainController.instance.GetUILayer());
		trackGenerator = new TrackGenerator();
		fishPickupGenerator = new FishPickupGenerator();
	}

    /// <summary>
    /// Regaining focus opens the options menu, whose enable event pauses the game and hides the
    /// HUD.
    /// </summary>
    void OnApplicationFocus(bool view)
    {
        if (view)
        {
            Menus.instance.optionsMenu.Activate();
        }        
    }
    
    /// <summary>
    /// Closing the options menu resumes through the countdown rather than unpausing at once, and
    /// brings the HUD back.
    /// </summary>
    void OnOptionsMenuDisableEvent()
    {
		ResumePausedGame();
		hudPanel.SetActive(true);
    }
    
    void OnOptionsMenuEnableEvent()
    {
    	// Setting the property (not the field) freezes Time.timeScale and restores the system
    	// sleep timeout.
    	gamePaused = true;
		hudPanel.SetActive(false);
	}
	
	/// <summary>
	/// Loads every prefab named by every track section description, skipping null names and null
	/// name arrays. After each description it checks real time and yields a frame once 30 ms have
	/// passed since the last yield, spreading the loading over several frames. realtimeSinceStartup
	/// is used because timeScale can be 0 while paused.
	/// </summary>
	public static IEnumerator PrecacheTrackPrefabs()
	{
		cachedTrackPrefabs = new List<GameObject>();
		float prevTime = Time.realtimeSinceStartup;
		
		foreach (TrackSections.TrackSectionDescription trackSectionDescription in TrackGenerator.trackSectionDescriptions)
		{
			string[] prefabNames = trackSectionDescription.GetGameObjectPrefabNames();
			
			if (prefabNames != null)
			{
				foreach (string prefabName in prefabNames)
				{
					if (prefabName != null)
					{
						cachedTrackPrefabs.Add(GameObjectDatabase.instance.GetGameObject(prefabName));
					}
				}
			}
			
			float nowTime= UnityEngine.Time.realtimeSinceStartup;
			if (nowTime - prevTime >= .03f)
			{
				prevTime = nowTime;
				yield return null;
			}
		}
	}
	
	/// <summary>
	/// Subscribes to the options menu events (removed again in OnDestroy) and creates a score
	/// submitter per leaderboard. It precaches track prefabs only when the static cache is empty,
	/// spawns the support character if one is selected, then calls Restart, counts the game and
	/// announces its start.
	/// </summary>
	public void Start()
	{
        Menus.instance.resourcePanel.SetActive(false);
		
		Menus.instance.optionsMenu.disableEvent += OnOptionsMenuDisableEvent;
		Menus.instance.optionsMenu.enableEvent += OnOptionsMenuEnableEvent;
		
		foreach (LeaderboardDescription leaderboard in MainController.instance.socialPlatformManager.leaderboards)
		{
			leaderboard.CreateScoreSubmitter(gameObject);
		}

		if (cachedTrackPrefabs == null)
		{
			StartCoroutine(PrecacheTrackPrefabs());
		}
		
		if (MainController.instance.localPlayer.selectedSupportCharacter != null)
		{
			// The selected support character is resolved to the player's owned item, while the
			// spawned object comes from the description's in-game prefab; the blob shadow then
			// follows that spawned character.
			selectedSupportCharacter = MainController.instance.localPlayer.FindItem(MainController.instance.localPlayer.selectedSupportCharacter) as SupportCharacter;
			GameObject supportCharacterObject = GameObjectUtils.InstantiateGameObject(MainController.instance.localPlayer.selectedSupportCharacter.ingamePrefab, transform);
			SupportCharacterController supportCharacterController = supportCharacterObject.GetComponent<SupportCharacterController>();
			supportCharacterController.followingTarget = playerController;
            supportCharacterBlobShadow.gameObject.SetActive(true);
			supportCharacterBlobShadow.targetTransform = supportCharacterController.cachedTransform;
		}
		else
		{
			selectedSupportCharacter = null;
            supportCharacterBlobShadow.gameObject.SetActive(false);
		}

		Restart();
		
		++gamesStartedCount;
		
		GameEventManager.instance.NotifyGameStart();
	}
	
	/// <summary>
	/// Resets one run. Order matters: counters are cleared first, a fresh LevelContext is created
	/// before any track generation uses it, and challenge items are refreshed before the letter
	/// task is looked up. The penguin is chosen before RefreshStatUpgrades reads it, and upgrades
	/// are cached before boosters and the starting flight meter use them.
	/// </summary>
	public void Restart()
	{
		// Backing fields are written directly so no update events fire while state is half reset.
		_coins = 0;
		_starScore = 0;
		_bonusScore = 0;
		_extraLifeUsed = 0;
		_flightMeter = 0;
		bonusModeCount = 0;
        powerupsCollected = 0;
		tokens = 0;
		prevHighScore = MainController.instance.localPlayer.highScore;
		
		itemsCollected.Clear();
		lettersLeft.Clear();
		lettersCollected.Clear();
		
		// Must precede ResetTrackSections, because section generation and
		// AddNextActiveTrackSection's history both work on levelContext.
		levelContext = new LevelContext(this, 0.0f);
        // Disabling the currently enabled camera behaviour lets the check near the end of Restart
        // enable StartCinematicCam when no other behaviour is still enabled.
        var cam = cameraBehaviour;
        if (cam != null)
        {
            cam.enabled = false;
        }
		effectPoolGroup.Clear();

		fishPickupGenerator.Reset();
		
		UpdateCoinDoubler();

		ChallengeManager.instance.UpdateChallengeItems();
		collectLetterTask = ChallengeManager.instance.FindActiveChallengeTaskWithType<CollectLetterTask>();
		if (collectLetterTask != null)
		{
			lettersLeft.AddRange(collectLetterTask.lettersLeft);
		}

        // Tutorial runs when the "tutorial" pref is true (default true) unless the player owns the
        // rocket powerup and has it preselected.
        bool showTutorial = Prefs.GetBool("tutorial", true);
        if (showTutorial)
        {
            BaseItem rocketPowerup = MainController.instance.localPlayer.FindItemWithDescriptionType<RocketPowerupDescription>();

            if (rocketPowerup != null)
            {
                showTutorial = !preselectedPowerups.Contains(rocketPowerup.description as Powerups.PowerupDescription);
            }
        }
        
        // Builds the start section, queues tutorial sections if needed, then adds one generated
        // section.
        ResetTrackSections(showTutorial);
		
		// Index 0 is the start section created by ResetTrackSections.
		SetCurrentTrackSection(activeTrackSections[0]);

		if (showTutorial)
		{
			// Records the start section and the player's position on it as the tutorial restart
			// point, with no text; the panel is hidden right after.
			StartTutorial(string.Empty, null);
			HideTutorialUI();
			GameEventManager.instance.NotifyTutorialStarted();
		}
		
		friendScoreMarker.UpdateVisibility();
		
		FadeFromBlack();
		
		PenguinDescription penguinDescription = MainController.instance.localPlayer.lastSelectedPenguin;
		if (penguinDescription == null)
		{
			// A random penguin is used when none was chosen before; selectedPenguin stays null
			// when the player does not own the chosen penguin's item.
			penguinDescription = RandomUtils.PickRandomFromArray(PenguinDatabase.GetAllPenguinDescriptions());
		}
        playerController.SetPenguin(penguinDescription);
        selectedPenguin = MainController.instance.localPlayer.FindItem(penguinDescription) as PenguinItem;

        // Spawns the player 2 units ahead of the start point along its facing direction.
        ResetPlayerPositionAtCurrentTrack(currentTrackSection.startPoint.rotation * Vector3.forward * 2.0f);

		RefreshStatUpgrades();
		
		ApplyPreselectedBoosters();

		playerController.Restart();

        // Spends one energy of the selected penguin when it has any left.
        if (selectedPenguin != null && selectedPenguin.energy > 0)
        {
            selectedPenguin.AddEnergy(-1, DateTimeManager.instance.Now);
        }

		// Goes through the setter, so the event fires only when the upgraded start value differs
		// from 0, and a value of 1 or more starts flight mode at once.
		flightMeter = GetUpgradedValue<FlightMeterStartStatUpgradeDescription>(0.0f);
		
		cam = cameraBehaviour;
		if (cam == null)
		{
			SetCameraBehaviour<StartCinematicCam>();
		}

        // Keeps the screen awake during play; pause and game over hand sleep control back to the
        // system.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        MainController.instance.disableGameReloadOnResume = true;
	}
	
	void UpdateCoinDoubler()
	{
		// True when the local player owns the item with this fixed id.
		haveCoinDoubler = MainController.instance.localPlayer.FindItem(60015) != null;
	}
	
	/// <summary>
	/// For each preselected powerup the player still owns, activates it on the player, removes that
	/// item from the inventory and reports its use; unowned ones are skipped. The list is then
	/// cleared, so boosters apply to one run only.
	/// </summary>
	public void ApplyPreselectedBoosters()
	{
		foreach (PowerupDescription powerupDescription in preselectedPowerups)
        {
            BaseItem item = MainController.instance.localPlayer.FindItem(powerupDescription);
            if (item != null)
            {
                playerController.AddPowerup(powerupDescription);
                MainController.instance.localPlayer.RemoveItem(item);
                GameEventManager.instance.NotifyPowerupUsed(powerupDescription);
			}
        }
        
        preselectedPowerups.Clear();
    }
    
    /// <summary>
    /// Penguin upgrades go in by type; Dictionary.Add throws if the penguin lists two of the same
    /// type. Support character upgrades are added when new; for a type both have, a clone of the
    /// penguin's entry merges the support one, so the penguin's own description is not changed. A
    /// penguin and a support character both having a score upgrade end up as one merged entry.
    /// </summary>
    void RefreshStatUpgrades()
    {
    	cachedStatUpgrades = new Dictionary<Type, StatUpgradeDescription>();
    	
    	if (selectedPenguin != null)
    	{
    		StatUpgradeDescription[] penguinStatUpgradeDescriptions = selectedPenguin.GetAllLatestStatUpgradeDescriptions().ToArray();
    		foreach (StatUpgradeDescription statUpgradeDescription in penguinStatUpgradeDescriptions)
    		{
    			cachedStatUpgrades.Add(statUpgradeDescription.GetType(), statUpgradeDescription);
    		}
    	}

    	if (selectedSupportCharacter != null)
    	{
			StatUpgradeDescription[] supportCharacterStatUpgradeDescriptions = selectedSupportCharacter.GetAllLatestStatUpgradeDescriptions().ToArray();
			foreach (StatUpgradeDescription statUpgradeDescription in supportCharacterStatUpgradeDescriptions)
			{
				Type statUpgradeDescriptionType = statUpgradeDescription.GetType();
				
				StatUpgradeDescription cachedStatUpgrade = GetCachedStatUpgradeDescription(statUpgradeDescriptionType);
				if (cachedStatUpgrade == null)
				{
					cachedStatUpgrades.Add(statUpgradeDescriptionType, statUpgradeDescription);
				}
				else
				{
					cachedStatUpgrade = cachedStatUpgrade.Clone();
					cachedStatUpgrade.Merge(statUpgradeDescription);
					cachedStatUpgrades[statUpgradeDescriptionType] = cachedStatUpgrade;
				}
			}
		}
    }

	public void FadeFromBlack()
	{
		CameraUtils.FadeCamera(0.5f, false);
	}
	
	/// <summary>
	/// Destroys the old list, adds the fixed start section, queues tutorial descriptions when
	/// asked, then tops the track up with one section and refreshes skybox visibility.
	/// </summary>
	void ResetTrackSections(bool startTutorial)
	{
		DestroyActiveTrackSections();

		activeTrackSections = new List<TrackSections.TrackSection>();
		
		AddNextActiveTrackSection(CreateStartTrackSection());
		if (startTutorial)
		{
			CreateTutorialTrackSections();
		}
		
		CreateMissingTrackSections();
		UpdateOnTrackChanged();
	}
	
	/// <summary>
	/// Only queues descriptions, in database order, into the generator's next list; the sections
	/// themselves are generated later as track is needed.
	/// </summary>
	void CreateTutorialTrackSections()
	{
		List<TutorialDescription> tutorialDescriptions = DescriptionDatabase.FindDescriptions<TutorialDescription>();
		for (int i = 0; i < tutorialDescriptions.Count; ++i)
		{
			TutorialDescription tutorialDescription = tutorialDescriptions[i];
			TrackSections.TrackSectionDescription trackSectionDescription = DescriptionDatabase.FindDescription(tutorialDescription.trackSectionId) as TrackSections.TrackSectionDescription;
			trackGenerator.nextTrackSectionDescriptions.Add(trackSectionDescription);
		}		
	}
	
	/// <summary>
	/// Starts from a fixed description id passed explicitly to the generator.
	/// </summary>
	TrackSections.TrackSection CreateStartTrackSection()
	{
		TrackSections.TrackSectionDescription trackSectionDescription = DescriptionDatabase.FindDescription(160500) as TrackSections.TrackSectionDescription;
		return trackGenerator.generateNextTrackSection(trackSectionDescription, levelContext);
	}
	
	TrackSections.TrackSection CreateLandingTrackSection(string theme)
	{
		return trackGenerator.generateNextTrackSection(FindLandingTrackSectionDescription(theme), levelContext);
	}
	
	/// <summary>
	/// Prefers a landing section matching the theme and falls back to a fixed description id when
	/// none matches.
	/// </summary>
	TrackSections.TrackSectionDescription FindLandingTrackSectionDescription(string theme)
	{
		TrackSections.TrackSectionDescription trackSectionDescription = TrackGenerator.FindTrackSection("landing", theme);
		if (trackSectionDescription == null)
		{
			trackSectionDescription = DescriptionDatabase.FindDescription(160501) as TrackSections.TrackSectionDescription;
		}

		return trackSectionDescription;
	}
	
	void DestroyActiveTrackSections()
	{
		if (activeTrackSections != null)
		{
			foreach (TrackSections.TrackSection trackSection in activeTrackSections)
			{
				trackSection.Destroy();
			}
			
			activeTrackSections = null;
		}
	}
	
	/// <summary>
	/// Anchors on the tutorial section while one exists, otherwise on the current section, and
	/// walks backwards from the section before it. The first section whose end point is more than
	/// 15 units away horizontally marks the cut: it and all before it are removed. Example: anchor
	/// at index 3, section 2 ends 10 away, section 1 ends 20 away, giving 2, so indices 0 and 1 go.
	/// An anchor at index 0 or not found gives 0.
	/// </summary>
	int GetRemoveTrackCount()
	{
		int playerSectionIndex;
		if (currentTutorialTrackSection != null)
		{
			playerSectionIndex = activeTrackSections.IndexOf(currentTutorialTrackSection);
		}
		else
		{
			playerSectionIndex = activeTrackSections.IndexOf(currentTrackSection);
		}
		
		// Go backwards to the beginning, checking to see if current track can be removed
		for (int i = playerSectionIndex - 1; i >= 0; i--)
		{
			TrackSections.TrackSection trackSection = activeTrackSections[i];
			
			if (TrackSectionEndPointHorizontalDistanceToPoint(trackSection, playerController.cachedTransform.position) > 15.0f)
			{
				// Remove the first (i + 1) tracks
				return (i + 1);
			}
		}
		
		return 0;
	}
	
	/// <summary>
	/// Clamps the count to the list size, destroys sections from the front and marks the track as
	/// changed; 0 or less does nothing.
	/// </summary>
	void RemoveActiveTracks(int count)
	{
		count = Mathf.Min(count, activeTrackSections.Count);
		if (count > 0)
		{
			for (int i = 0; i < count; ++i)
			{
				activeTrackSections[i].Destroy();
			}
			activeTrackSections.RemoveRange(0, count);
			tracksChanged = true;
		}
	}
	
	/// <summary>
	/// Drops the vertical part so height differences do not delay removal.
	/// </summary>
	float TrackSectionEndPointHorizontalDistanceToPoint(TrackSections.TrackSection trackSection, Vector3 point)
	{
		Vector3 horizontalDistanceVector = (trackSection.endPoint.position - point);
		horizontalDistanceVector.y = 0;
		return horizontalDistanceVector.magnitude;
	}
	
	/// <summary>
	/// With a current section, adds the horizontal distance from the player's closest path point to
	/// that section's end, then the full horizontal length of every later section. Without one,
	/// sums all sections. Example: 12 left + 40 + 50 = 102, below the default 130, so another
	/// section gets created.
	/// </summary>
	float GetVisibleTrackLength()
	{
		float length = 0.0f;
		
		if (currentTrackSection != null)
		{
			int currentTrackSectionIndex = activeTrackSections.IndexOf(currentTrackSection);
			
			Vector3 horizontalDistanceVector = (currentTrackSection.endPoint.position - currentTrackSection.GetClosestPointOnPathFromPoint(playerController.cachedTransform.position));
			horizontalDistanceVector.y = 0;
			length += horizontalDistanceVector.magnitude;
			
			// Look forward to get remaining length (ie. everything that the player can see)
			for (int i = currentTrackSectionIndex + 1; i < activeTrackSections.Count; ++i)
			{
				length += activeTrackSections[i].GetHorizontalLength();
			}
		}
		else
		{
			for (int i = 0; i < activeTrackSections.Count; ++i)
			{
				length += activeTrackSections[i].GetHorizontalLength();
			}
		}
		
		return length;
	}
	
	/// <summary>
	/// The counter lets the loop run at most once per call, so a shortfall is made up one section
	/// per LateUpdate; the maxSections cap also stops it.
	/// </summary>
	void CreateMissingTrackSections()
	{
		int maxCreatePerFrame = 1;

		float remainingTrackLength = GetVisibleTrackLength();
		while (remainingTrackLength < visibleTrackLength && activeTrackSections.Count < maxSections && maxCreatePerFrame-- > 0)
		{
			TrackSections.TrackSection trackSection = trackGenerator.generateNextTrackSection(levelContext);
			AddNextActiveTrackSection(trackSection);
			remainingTrackLength += trackSection.GetHorizontalLength();
		}
	}
	
	/// <summary>
	/// Links the previous last section forward and sets the cumulative path length: a last section
	/// starting at 200 with length 60 gives the new one 260. Every added section is also recorded
	/// in the level history.
	/// </summary>
	void AddNextActiveTrackSection(TrackSections.TrackSection newTrackSection)
	{
		if (activeTrackSections.Count > 0)
		{
			TrackSections.TrackSection lastActiveTrackSection = activeTrackSections[activeTrackSections.Count - 1];
			lastActiveTrackSection.nextTrackSection = newTrackSection;
			newTrackSection.totalPreviousPathLength = lastActiveTrackSection.totalPreviousPathLength + lastActiveTrackSection.GetPathLength();
		}
		
		activeTrackSections.Add(newTrackSection);
		levelContext.AddTrackSectionDescriptionToHistory(newTrackSection);
		tracksChanged = true;
	}
	
	/// <summary>
	/// Compares list indices; a section missing from the list has index -1 and so counts as before
	/// the current one.
	/// </summary>
	bool IsTrackSectionBeforeCurrentTrackSection(TrackSections.TrackSection trackSection)
	{
		return (activeTrackSections.IndexOf(trackSection) < activeTrackSections.IndexOf(currentTrackSection));
	}
	
	/// <summary>
	/// Water sits waterDepth below the current section's lowest point.
	/// </summary>
	public float GetWaterY()
	{
		return currentTrackSection.GetLowestPointY() - currentTrackSection.trackSectionDescription.waterDepth;
	}

	//
	// Effect pools
	//
	
	public GameObject InstantiateEffectGameObject(string name)
	{
		return effectPoolGroup.BorrowGameObject(name);
	}

	public GameObject InstantiateEffectGameObject(GameObject effect)
	{
		return effectPoolGroup.BorrowGameObject(effect);
	}

	public GameObjectPool GetEffectPool(GameObject effect)
	{
		return effectPoolGroup.GetPool(effect);
	}

	/// <summary>
	/// Preloads an ad, waits the delay and reports tokens, letters and game over. It shows the
	/// resource panel and waits for the challenge progress menu if it opens. Only then are coins
	/// banked, floored so 37.8 becomes 37, one experience point added and the high score raised,
	/// after which the panel is shown and the game saved.
	/// </summary>
	IEnumerator ShowGameOverMenu(float delay)
	{
        BradevioMainController.instance.disableInterstitialAd = false;
        InterstitialAdManager.PreloadInterstitialAd(10001, false);
		if (delay > 0.0f)
		{
			yield return new WaitForSeconds(delay);
		}
		
		if (tokens > 0)
		{
			GameEventManager.instance.NotifyTokenEarned(tokens);
		}
		
		if (lettersCollected != null && lettersCollected.Count > 0)
		{
			GameEventManager.instance.NotifyLettersEarned(lettersCollected);
		}

		GameEventManager.instance.NotifyGameOver();

        Menus.instance.resourcePanel.SetActive(true);
		hudPanel.SetActive(false);
		
		if (Menus.instance.challengeProgressMenu.TryToShow())
		{
			yield return StartCoroutine(Menus.instance.challengeProgressMenu.menuBase.WaitUntilDeactivated());
		}
		
		MainController.instance.localPlayer.coins += Mathf.FloorToInt(coins);
        MainController.instance.localPlayer.exp += 1;
		if (score > MainController.instance.localPlayer.highScore)
		{
			MainController.instance.localPlayer.highScore = score;
		}
		
		gameOverPanel.SetActive(true);
		MainController.instance.SaveGame();
		
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		MainController.instance.disableGameReloadOnResume = false;
	}

	/// <summary>
	/// Does nothing while paused; the count is read once, so sections added during the loop are
	/// first updated next frame.
	/// </summary>
	public void Update()
	{
		if (gamePaused)
		{
			return;
		}
		
		for (int i = 0, len = activeTrackSections.Count; i < len; ++i)
		{
			activeTrackSections[i].Update();
		}
	}
	
	/// <summary>
	/// Runs only while alive and unpaused. The current section is advanced before removal and
	/// creation so both use the new position; creation follows removal so the maxSections cap sees
	/// the trimmed list. The score is fired every frame because distance changes.
	/// </summary>
	public void LateUpdate()
	{
		if (IsGamePlaying())
		{
			UpdateCurrentTrackSection();
			
			levelContext.SetNewPlayerPosition(playerController.cachedTransform.position);
			
			RemoveActiveTracks(GetRemoveTrackCount());
			
			CreateMissingTrackSections();
			
			if (tracksChanged)
			{
				UpdateOnTrackChanged();
			}
			
			ScoreUpdatedEvent.Fire(score);
		}
	}

	/// <summary>
	/// Revival order: a free lifeline earned by distance, then an active extra-life powerup (which
	/// is finished), otherwise the extra-life popup.
	/// </summary>
	public void OnDying()
	{
		bigTextPanel.gameObject.SetActive(false);
        
		if (HasValidLifeLine())
		{
			StartCoroutine(RestartWithExtraLife(1.5f, "Powerup/LifeLineAnimation"));
		}
		else
		{
			ExtraLifePowerup extraLifePowerup = playerController.GetActivePowerup<ExtraLifePowerup>();
			if (extraLifePowerup != null)
			{
				extraLifePowerup.Finish();
				StartCoroutine(RestartWithExtraLife(1.5f, "Powerup/ExtraLifeAnimation"));
			}
			else
			{
				StartCoroutine(ShowExtraLifePopupMenu());
			}
		}
	}
	
	/// <summary>
	/// The free-life upgrade applied to 0 gives a maximum distance; with 300, dying at 250 revives
	/// for free, dying at 350 does not. Without the upgrade the value stays 0 and this is false.
	/// </summary>
	bool HasValidLifeLine()
	{
		float maxDistance = GetUpgradedValue<FreeLifeStatUpgradeDescription>(0);
		return ((maxDistance > 0) && (distance <= maxDistance));
	}

	/// <summary>
	/// Waits one second of scaled time, then offers the friend variant when there is a next friend
	/// to beat, else the plain popup.
	/// </summary>
	IEnumerator ShowExtraLifePopupMenu()
	{
		yield return new WaitForSeconds(1.0f);
		
		// First try to show the extra life friend popup
		Social.GameUser nextFriendToBeat = friendScoreMarker.GetNextValidGameUser(false);
        if (nextFriendToBeat != null)
        {
            Menus.instance.extraLifePopupFriendMenu.Show(nextFriendToBeat);
        }
        else
        {
            Menus.instance.extraLifePopupMenu.Show();
        }
		
		hudPanel.SetActive(false);
		Menus.instance.resourcePanel.SetActive(true);
	}
	
	/// <summary>
	/// If the player has no extra-life item after the popup, the game ends at once; otherwise one
	/// item is spent, counted in extraLifeUsed and the run resumes with no delay.
	/// </summary>
	public void OnExtraLifePopupCompleted()
	{
		Powerups.PowerupDescription extraLifePowerupDescription = DescriptionDatabase.FindDescription<Powerups.PowerupDescription>(60014);
		BaseItem extraLifePowerupItem = MainController.instance.localPlayer.FindItem(extraLifePowerupDescription);
		
		if (extraLifePowerupItem == null)
		{
			StartCoroutine(ShowGameOverMenu(0.0f));
		}
		else
		{
			MainController.instance.localPlayer.RemoveItem(extraLifePowerupItem);
			
            Menus.instance.resourcePanel.SetActive(false);

			++_extraLifeUsed;
			
			StartCoroutine(RestartWithExtraLife(0.0f, "Powerup/ExtraLifeAnimation"));
			
			GameEventManager.instance.NotifyPowerupUsed(extraLifePowerupDescription);
		}	
	}
	
	public void OnDyingInTutorial()
	{
		bigTextPanel.gameObject.SetActive(false);
		
		StartCoroutine(RestartTutorialWithDelay());
	}
	
	/// <summary>
	/// Spawns the animation under dynamicUI and waits until that object has been destroyed, then
	/// fades in from white. The current section is swapped for a landing section, the player is
	/// placed at its start and the chase camera is re-enabled and snapped.
	/// </summary>
	public IEnumerator RestartWithExtraLife(float delay, string animationPrefabName)
	{
        if (delay > 0.0f)
        {
            yield return new WaitForSeconds(delay);
        }

        GameObject extraLifeAnimation = GameObjectUtils.InstantiateGameObject(animationPrefabName, dynamicUI);
		while (extraLifeAnimation != null)
		{
			yield return new WaitForEndOfFrame();
		}
		
		CameraUtils.FadeCamera(0.5f, Color.white, false);
		hudPanel.SetActive(true);
		ReplaceCurrentTrackSectionWithLandingTrackSection();
		instance.ResetPlayerPositionAtCurrentTrack(Vector3.zero);
		
		MonsterChaseCamera chaseCam = Camera.main.GetComponent<MonsterChaseCamera>();
		chaseCam.enabled = true;
		chaseCam.ResetCameraInstantly();
	}
		
	public IEnumerator RestartTutorialWithDelay()
	{
		yield return new WaitForSeconds(1.5f);
		RestartTutorial();
	}
	
	/// <summary>
	/// Returns to the section and position recorded by StartTutorial and snaps the chase camera.
	/// </summary>
	public void RestartTutorial()
	{
		FadeFromBlack();
		
		SetCurrentTrackSection(currentTutorialTrackSection);
		ResetPlayerPosition(tutorialRestartPosition);

		MonsterChaseCamera chaseCam = Camera.main.GetComponent<MonsterChaseCamera>();
		chaseCam.enabled = true;
		chaseCam.ResetCameraInstantly();

		bigTextPanel.ShowText(LocalizationUtils.Get("TutorialTryAgain"), 2.0f);
	}
	
	/// <summary>
	/// Places the player along the current section's start direction by the distance already
	/// covered inside it: with distance 520 and a section starting at 500, that is 20 units ahead
	/// of its start point, plus the offset.
	/// </summary>
	public void ResetPlayerPositionWithSameDistanceTravelled(Vector3 offset)
	{
        Vector3 newPlayerPosition = currentTrackSection.startPoint.position;
		newPlayerPosition += currentTrackSection.startPoint.rotation * (Vector3.forward * (distance - currentTrackSection.totalPreviousPathLength));
		newPlayerPosition += offset;

		ResetPlayerPosition(newPlayerPosition);
	}

	public void ResetPlayerPositionAtCurrentTrack(Vector3 offset)
	{
        ResetPlayerPosition(currentTrackSection.startPoint.position + offset);
	}
	
	/// <summary>
	/// Moves the player, then resyncs levelContext's path position from the transform the
	/// controller actually ended at.
	/// </summary>
	public void ResetPlayerPosition(Vector3 position)
	{
		playerController.ResetPosition(position);
		levelContext.ResetPlayerPositionOnTrackPath(playerController.cachedTransform.position);
	}
	
	/// <summary>
	/// Removes the current section and everything before it, keeping later ones. The replacement
	/// takes the old end point so it still joins the next section, and its path length start is
	/// worked back from that section: next at 800 with replacement length 50 gives 750. It is
	/// inserted at the front and becomes current.
	/// </summary>
	public void ReplaceCurrentTrackSection(TrackSections.TrackSection replacement)
	{
		DirectionalPoint3 currentTrackEndPoint = currentTrackSection.endPoint;
		RemoveActiveTracks(activeTrackSections.IndexOf(currentTrackSection) + 1);
		replacement.SetEndPoint(currentTrackEndPoint);
		if (activeTrackSections.Count > 0)
		{
			replacement.nextTrackSection = activeTrackSections[0];
			replacement.totalPreviousPathLength = replacement.nextTrackSection.totalPreviousPathLength - replacement.GetPathLength();
		}

		activeTrackSections.Insert(0, replacement);
		
		SetCurrentTrackSection(replacement);
	}
	
	/// <summary>
	/// When the current section ends a theme, the next section's theme is used so the landing
	/// matches what follows; this reads nextTrackSection, so it must be set in that case.
	/// </summary>
	public void ReplaceCurrentTrackSectionWithLandingTrackSection()
	{
		string currentTrackSectionTheme;
		if (currentTrackSection.trackSectionDescription.themeEnd)
		{
			currentTrackSectionTheme = currentTrackSection.nextTrackSection.trackSectionDescription.theme;
		}
		else
		{
			currentTrackSectionTheme = currentTrackSection.trackSectionDescription.theme;
		}

		ReplaceCurrentTrackSection(CreateLandingTrackSection(currentTrackSectionTheme));
	}

	/// <summary>
	/// Only a real change touches Time.timeScale and sleep; unpausing keeps the screen awake only
	/// if the player is alive. The countdown panel is hidden whenever true is set, even if already
	/// paused.
	/// </summary>
	public bool gamePaused
	{
		get
		{
			return _gamePaused;
		}
		set
		{
			// This if statement prevents setting paused to true twice (eg. when onGUI switches to OnApplicationPause)
			if (_gamePaused != value)
			{
				_gamePaused = value;
				if (_gamePaused)
				{
					gamePausedTimeScale = Time.timeScale;
					Time.timeScale = 0.0f;
                    Screen.sleepTimeout = SleepTimeout.SystemSetting;
				}
				else
				{
                    Time.timeScale = gamePausedTimeScale;
                    if (!playerController.IsDead())
                    {
                        Screen.sleepTimeout = SleepTimeout.NeverSleep;
                    }
				}
			}

			// Make sure this panel dissapears no matter what
			if (_gamePaused && resumeCountDownPanel.activeSelf)
			{
				resumeCountDownPanel.SetActive(false);
			}
		}
	}

	/// <summary>
	/// A living player is not unpaused here; the resume countdown panel is shown, or restarted if
	/// already showing. A dead player is unpaused directly.
	/// </summary>
	public void ResumePausedGame()
	{
		if (gamePaused)
		{
			if (!playerController.IsDead())
			{
				if (resumeCountDownPanel.activeSelf)
				{
					resumeCountDownPanel.GetComponent<ResumeCountDown>().Restart();
				}
				else
				{
					resumeCountDownPanel.SetActive(true);
				}
				
				friendScoreMarker.UpdateVisibility();
			}
			else
			{
				gamePaused = false;
			}
		}
	}
	
	/// <summary>
	/// Moves forward at most one section per frame, following nextTrackSection.
	/// </summary>
	void UpdateCurrentTrackSection()
	{
		if (currentTrackSection.IsPointPastTrackSection(playerController.cachedTransform.position))
		{
			SetCurrentTrackSection(currentTrackSection.nextTrackSection);
		}
	}
	
	/// <summary>
	/// Calls OnPlayerExit on the old section and OnPlayerEnter on the new; null is allowed on
	/// either side.
	/// </summary>
	void SetCurrentTrackSection(TrackSections.TrackSection newTrackSection)
	{
		if (currentTrackSection != null)
		{
			currentTrackSection.OnPlayerExit();
		}

		currentTrackSection = newTrackSection;
		
		if (currentTrackSection != null)
		{
			currentTrackSection.OnPlayerEnter();
		}
	}
	
	/// <summary>
	/// Normal when there is no current section or the section is marked as ending its mode.
	/// </summary>
	public TrackSections.TrackSectionMode GetCurrentTrackSectionMode()
	{
		if (currentTrackSection == null || currentTrackSection.trackSectionDescription.modeEnd)
		{
			return TrackSections.TrackSectionMode.Normal;
		}
		else
		{
			return currentTrackSection.trackSectionDescription.trackSectionMode;
		}
	}
	
	/// <summary>
	/// Resets global state a paused or running game may have changed, such as timeScale 0 and the
	/// sleep timeout, unsubscribes from the menu if it still exists, and empties the static prefab
	/// cache so the next game precaches again.
	/// </summary>
	public void OnDestroy()
	{
        RemoveInstance();
		
        Time.timeScale = 1.0f;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        MainController.instance.disableGameReloadOnResume = false;
		
		effectPoolGroup.Destroy();
		fishPickupGenerator.Destroy();
		
		if (Menus.instance != null)
		{
			Menus.instance.optionsMenu.disableEvent -= OnOptionsMenuDisableEvent;
			Menus.instance.optionsMenu.enableEvent -= OnOptionsMenuEnableEvent;
		}
		
		cachedTrackPrefabs = null;
	}

    /// <summary>
    /// First enabled CameraBehaviour on the main camera, or null when none is enabled.
    /// </summary>
    public CameraBehaviour cameraBehaviour
    {
        get 
        {
        	CameraBehaviour[] cameraBehaviours = Camera.main.GetComponents<CameraBehaviour>();
        	foreach (CameraBehaviour cameraBehaviour in cameraBehaviours)
        	{
            	if (cameraBehaviour.enabled)
            	{
            		return cameraBehaviour;
            	}
            }
            return null;
        }
    }

    /// <summary>
    /// Null when no behaviour is enabled or the enabled one is not a chase camera.
    /// </summary>
    public MonsterChaseCamera monsterChaseCamera
    {
        get { return cameraBehaviour as MonsterChaseCamera; }
    }

	/// <summary>
	/// Enables T without disabling other camera behaviours.
	/// </summary>
	public void SetCameraBehaviour<T>() where T : CameraBehaviour
	{
		T cameraBehaviour = Camera.main.GetComponent<T>();
		cameraBehaviour.enabled = true;
	}

	bool IsGamePlaying()
	{
		return (!playerController.IsDead() && !gamePaused);
	}
	
	/// <summary>
	/// Backgrounding pauses. On return the game resumes unless the options menu is open, in which
	/// case closing it resumes instead.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			gamePaused = true;
		}
		else if (!Menus.instance.optionsMenu.IsActive())
		{
			ResumePausedGame();
		}
	}
	
	/// <summary>
	/// Records the current section and a restart point at the player's distance into it along its
	/// start direction, using the same formula as ResetPlayerPositionWithSameDistanceTravelled.
	/// </summary>
	public void StartTutorial(string text, string iconName)
	{
		currentTutorialTrackSection = currentTrackSection;
		tutorialRestartPosition = currentTutorialTrackSection.startPoint.position;
		tutorialRestartPosition += currentTutorialTrackSection.startPoint.rotation * Vector3.forward * (distance - currentTutorialTrackSection.totalPreviousPathLength);

		tutorialPanel.StartTutorial(LocalizationUtils.Get(text), iconName);
	}
	
	/// <summary>
	/// The last tutorial clears tutorial state and saves the pref as false so later runs skip it;
	/// earlier steps only advance the panel.
	/// </summary>
	public void CompleteTutorial(bool lastTutorial)
	{
		if (lastTutorial)
		{
			currentTutorialTrackSection = null;
			Prefs.SetValue("tutorial", false);
			tutorialPanel.FinishAll();

			bigTextPanel.ShowText(LocalizationUtils.Get("TutorialCompleted"), 2.0f);
			friendScoreMarker.UpdateVisibility();
			
			GameEventManager.instance.NotifyTutorialFinished();
		}
		else
		{
			tutorialPanel.FinishCurrent();
			bigTextPanel.ShowText(LocalizationUtils.Get("TutorialGreatJob"), 2.0f);
		}
	}
	
	public void HideTutorialUI()
	{
		tutorialPanel.gameObject.SetActive(false);
	}
	
	public bool IsInTutorial()
	{
		return (currentTutorialTrackSection != null);
	}
	
	public void RewardCoinsWithFlycons(int coins)
	{
		StartCoroutine(RewardCoinsWithFlyconImpl(coins));
	}

	/// <summary>
	/// Pays out in batches of at most 5 coins per flying icon every 0.05 seconds: 12 coins become
	/// 5, 5 and 2, three icons over about 0.15 seconds. Each icon starts inside a random 2-unit
	/// cube around the player.
	/// </summary>
	IEnumerator RewardCoinsWithFlyconImpl(int rewardCoins)
	{
		while (rewardCoins > 0)
		{
			Flycon.CreateInGame(InstantiateEffectGameObject("PickupPrefabs/CoinIcon"), playerController.cachedTransform, CoinIcon.instance.cachedTransform, playerController.cachedTransform.position + new Vector3(RandomUtils.RangeFloat(-1.0f, 1.0f), RandomUtils.RangeFloat(-1.0f, 1.0f), RandomUtils.RangeFloat(-1.0f, 1.0f)));
			int coinsToAdd = Mathf.Min(5, rewardCoins);
			coins += coinsToAdd;
			rewardCoins -= coinsToAdd;
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	public bool HasActiveTrackSectionWithTag(string tag)
	{
		for (int i = 0; i < activeTrackSections.Count; ++i)
		{
			if (activeTrackSections[i].trackSectionDescription.HasTag(tag))
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Linear search by description id over items collected in this run.
	/// </summary>
	public bool HasCollectedItem(int descriptionId)
	{
		for (int i = 0; i < itemsCollected.Count; ++i)
		{
			if (itemsCollected[i].description.id == descriptionId)
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns the first collected item whose description is a T, or null.
	/// </summary>
	public BaseItem FindCollectedItem<T>() where T : Description
	{
		for (int i = 0; i < itemsCollected.Count; ++i)
		{
			if (itemsCollected[i].description is T)
			{
				return itemsCollected[i];
			}
		}
		
		return null;
	}
	
	public bool IsInFlightMode()
	{
		return (flightModeStartAnimationGameObject != null || GetCurrentTrackSectionMode() == TrackSections.TrackSectionMode.Flight);
	}

	/// <summary>
	/// Counts the bonus mode, ends freeze mode with particles and makes the player invincible while
	/// the start animation plays; the track switch happens in WaitToStartFlightMode.
	/// </summary>
	public void EnterFlightMode()
	{
		++bonusModeCount;
		
		ExitFreezeMode(true);

		flightModeStartAnimationGameObject = GameObjectUtils.InstantiateGameObject("Powerup/FlightModeStartAnimation", dynamicUI);
		
		playerController.invincible = true;
		
		StartCoroutine(WaitToStartFlightMode(flightModeStartAnimationGameObject));
	}
	
	/// <summary>
	/// Polls the legacy Animation each frame until it stops. It then destroys the animation, lifts
	/// invincibility, rebuilds the track from a fixed flight section 20 units up and adds the
	/// FlightMode component.
	/// </summary>
	IEnumerator WaitToStartFlightMode(GameObject flightModeStartAnimationGameObject)
	{
		Animation animation = flightModeStartAnimationGameObject.animation;
		while (animation.isPlaying)
		{
			yield return null;
		}

		Destroy(flightModeStartAnimationGameObject);
		flightModeStartAnimationGameObject = null;

		playerController.invincible = false;

		ResetTrackSectionsMidGame(DescriptionDatabase.FindDescription<TrackSections.TrackSectionDescription>(160150), new DirectionalPoint3(new Vector3(0.0f, 20.0f, 0.0f), Quaternion.identity));

		gameObject.AddComponent<FlightMode>();
		
		FlightMeterUpdatedEvent.Fire();
	}
	
	/// <summary>
	/// Removes FlightMode if present and rebuilds the track from a landing section of any theme at
	/// the origin.
	/// </summary>
	public void ExitFlightMode()
	{
		FlightMode flightMode = GetFlightMode();
		if (flightMode != null)
		{
			Destroy(flightMode);
		}

		ResetTrackSectionsMidGame(FindLandingTrackSectionDescription(null), DirectionalPoint3.zero);
			
		FlightMeterUpdatedEvent.Fire();
	}

	public FlightMode GetFlightMode()
	{
		return GetComponent<FlightMode>();
	}
	
	/// <summary>
	/// Clears all sections and the current one, then points levelContext's last end point at
	/// startPoint so generation continues there. The starting section's path length begins at
	/// distanceTravelled so distance stays continuous. One more section is added, the first becomes
	/// current, and the player and camera are moved. Without a starting description the generator
	/// picks the first section.
	/// </summary>
	public void ResetTrackSectionsMidGame(TrackSections.TrackSectionDescription startingTrackSectionDescription, DirectionalPoint3 startPoint)
	{
		RemoveActiveTracks(activeTrackSections.Count);
		SetCurrentTrackSection(null);
		levelContext.lastTrackSectionEndPoint = startPoint;

		if (startingTrackSectionDescription != null)
		{
			TrackSections.TrackSection startTrack = trackGenerator.generateNextTrackSection(startingTrackSectionDescription, levelContext);
			startTrack.totalPreviousPathLength = levelContext.distanceTravelled;
			AddNextActiveTrackSection(startTrack);
		}

		CreateMissingTrackSections();
		SetCurrentTrackSection(activeTrackSections[0]);
		
		instance.ResetPlayerPosition(startPoint.position);
		
		MonsterChaseCamera chaseCam = Camera.main.GetComponent<MonsterChaseCamera>();
		chaseCam.ResetCameraInstantly();
	}
	
	/// <summary>
	/// True if any active section shows the skybox; an empty list gives false.
	/// </summary>
	bool IsSkyBoxVisible()
	{
		foreach (TrackSections.TrackSection trackSection in activeTrackSections)
		{
			if (!trackSection.trackSectionDescription.hideSkyBox)
			{
				return true;
			}
		}
		
		return false;
	}
	
	void UpdateSkyboxVisibility()
	{
		skyBoxContainer.gameObject.SetActive(IsSkyBoxVisible());
	}
	
	void UpdateWaterVisibility()
	{
	}
	
	public void UpdateOnTrackChanged()
	{
		tracksChanged = false;
		UpdateSkyboxVisibility();
		UpdateWaterVisibility();
	}
	
	/// <summary>
	/// Returns value unchanged when no upgrade of exactly type T is cached.
	/// </summary>
	public float GetUpgradedValue<T>(float value) where T : StatUpgradeDescription
	{
		StatUpgradeDescription statUpgradeDescription = GetCachedStatUpgradeDescription(typeof(T));
		if (statUpgradeDescription != null)
		{
			value = statUpgradeDescription.ModifyValue(value);
		}
		
		return value;
	}
	
	/// <summary>
	/// Lookup is by exact runtime type, so a subclass upgrade does not match its base type.
	/// </summary>
	StatUpgradeDescription GetCachedStatUpgradeDescription(Type statUpgradeType)
	{
		StatUpgradeDescription result;
		if (cachedStatUpgrades.TryGetValue(statUpgradeType, out result))
		{
			return result;
		}
		
		return null;
	}
	
	/// <summary>
	/// A second freeze pickup resets the existing component instead of adding another.
	/// </summary>
	public void EnterFreezeMode()
	{
		FreezeMode freezeMode = gameObject.GetComponent<FreezeMode>();
		if (freezeMode == null)
		{
			gameObject.AddComponent<FreezeMode>();
		}
		else
		{
			freezeMode.Reset();
		}
	}
	
	public void ExitFreezeMode(bool addParticles)
	{
		FreezeMode freezeMode = GetComponent<FreezeMode>();
        
		if (freezeMode != null)
		{
            freezeMode.Remove(addParticles);
		}
	}
	
	/// <summary>
	/// Uses the first task of the weekly challenge; the cast yields null when it is not a
	/// CollectibleTask.
	/// </summary>
	public CollectibleTask GetWeeklyChallengeCollectibleTask()
	{
		return ChallengeManager.instance.weeklyChallengeItem.tasks[0] as CollectibleTask;
	}
	
	/// <summary>
	/// Only letters still needed count, one copy at a time: with A, B, A left, two A pickups both
	/// count and a third is ignored.
	/// </summary>
	public void AddLetterCollected(char letter)
	{
		int index = lettersLeft.IndexOf(letter);
		if (index >= 0)
		{
			lettersLeft.RemoveAt(index);
			lettersCollected.Add(letter);
		}
	}
	
	public float GetCurrentTrackCameraHeightAtPosition(Vector3 position)
	{
		if (currentTrackSection != null)
		{
			return currentTrackSection.GetCameraHeightAtPoint(position);
		}
		else
		{
			return 0.0f;
		}
	}
	
	/// <summary>
	/// Stars add their raw value; the score upgrade is applied to that raw value and only a
	/// positive excess goes to the bonus, so 10 raised to 12 adds 2 bonus, while an upgrade that
	/// lowers the value adds nothing.
	/// </summary>
	public void AddStarScore(float starScoreToAdd)
	{
		starScore += starScoreToAdd;
		
		float bonusScoreToAdd = GetUpgradedValue<ScoreStatUpgradeDescription>(starScoreToAdd) - starScoreToAdd;
		if (bonusScoreToAdd > 0.0f)
		{
			bonusScore += bonusScoreToAdd;
		}
	}
}
