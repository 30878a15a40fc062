/*
 * Moves a player character along the current track section with a CharacterController. On each
 * unpaused frame, Update reads edge-triggered keyboard, tap and tilt input, takes its direction
 * from the track, applies jumps and gravity, eases speed toward a target, moves the controller and
 * picks animations. Pickup callbacks add score, coins, combo bonuses and powerup components; the
 * powerup components are cached from GetComponents and fetched again after any change. Death hands
 * movement to a rigidbody ragdoll. ragdollEnabled starts true, so SetPenguin must run before
 * ResetPosition, and ResetPosition is what makes the character movable. GetCameraHeight keeps its
 * own running value in cameraHeight.
 */
using System;
using UnityEngine;
using Utils;

public class MonsterController : MonoBehaviour
{
	#region Public Properties

	public float walkSpeed             = 15f;
	public float maxWalkSpeed          = 30f;
	public float walkSpeedIncreaseSpeed = 0.005f;

	/// <summary>
	/// Indexed by the jumps already made since leaving the ground. With the defaults, the first
	/// jump reaches 3 units and an air jump reaches 1.
	/// </summary>
	public float[] jumpHeights         = { 3f, 1f };
	public int    jumpCount            = 1;

	public float gravity               = 25f;
	public float speedSmoothing        = 4f;
	public float slidingSpeedMultiplyer = 1.2f;
	public float slidingMaxSpeed       = 30f;
	public float slidingSizeFactor     = 0.5f;
	public float? overrideWalkSpeed;

	[NonSerialized]
	public bool  invincible;

	[NonSerialized]
	public bool  inputDisabled;

	[NonSerialized]
	public bool  jumpDisabled;

	public GameObject landEffectPrefab;

	public GameObject collisionSmokePrefab;
	public GameObject doubleJumpEffectPrefab;
	public GameObject slidingParticle;
	public GameObject slidingSpeedEffect;
	public GameObject plane;
	public GameObject rocket;
	public BlobShadow blobShadow;
	public BoxCollider deathCollider;
	public GameObject concussionEffect;
	public AudioClip jumpAudioClip;
	public GameObject iceBlock;

	[NonSerialized]
	public Transform cachedTransform;
	[NonSerialized]
	public Animation cachedAnimation;
	[NonSerialized]
	public CharacterController controller;

    [NonSerialized]
    public bool animationUpdateDisabled;


	#endregion


	#region Properties

	/// <summary>
	/// Fetches every ActivePowerup component on this object lazily. Code that adds or finishes
	/// powerups sets the backing field to null, so the next read queries the components again.
	/// </summary>
	private ActivePowerup[] cachedActivePowerups
	{
		get
		{
			if (_cachedActivePowerups == null)
			{
				_cachedActivePowerups = GetComponents<ActivePowerup>();
			}
			return _cachedActivePowerups;
		}
	}

	public FishFrenzyPowerup fishFrenzyPowerup { get; private set; }
	public RocketPowerup     rocketPowerup     { get; private set; }
	public float             inputV
	{
		get;
		private set;
	}

	public float inputH
	{
		get;
		private set;
	}

	/// <summary>
	/// The frozen state is stored as the ice block's active flag. Setting it also blocks jumping,
	/// and UpdateAnimations stops all animation while frozen.
	/// </summary>
	public bool frozen
	{
		get
		{
			return iceBlock.activeSelf;
		}
		set
		{
			jumpDisabled = value;
			iceBlock.SetActive(value);
		}
	}

	#endregion




	#region Private Variables

	private CollisionFlags collisionFlags;

	private float         verticalSpeed;
	private float         horizontalSpeed;
	private float         moveSpeed;

	private Vector3 targetDirection;

	private int         jumpsLeft;

	/// <summary>
	/// comboPickUpCount counts star and coin pickups made less than 1 s apart, and
	/// lastComboPickUpTime holds the time of the latest one.
	/// </summary>
	private int comboPickUpCount;
	private float lastComboPickUpTime;

	public PenguinDescription activePenguinDescription;
	private bool tapped;
	
	/// <summary>
	/// Counts frames in a row without a Below collision. Once it reaches the threshold of 12, the
	/// character counts as airborne for animation and landing effects, so short bumps still read as
	/// running.
	/// </summary>
	private int offGroundFrameCount;
	private int offGroundFrameCountTreshold = 12;
	private float defaultCharacterControllerHeight;
	private Vector3 defaultCharacterControllerCenter;

	public Transform penguinContainer;
	public Transform penguinAnimationContainer;
	public Animation planeAnimation;

	[NonSerialized]
	public Transform penguinContent;
	/// <summary>
	/// True means dead: Update skips all movement. The object starts in this state until
	/// ResetPosition calls disableRagdoll.
	/// </summary>
	private bool ragdollEnabled = true;
    
	private float defaultWalkSpeed;

	private ActivePowerup[] _cachedActivePowerups;

	/// <summary>
	/// prevVerticalInput and prevVerticalInputTime hold the last raw vertical axis value and the
	/// time of the last accepted upward input. GetVerticalInput uses them to report only fresh
	/// presses, with a 0.2 s gap between them.
	/// </summary>
	private float prevVerticalInput;
	private float prevVerticalInputTime;
	
	#endregion


	#region Monobehaviour
	void Awake()
	{
		cachedTransform = transform;
		controller = GetComponent<CharacterController>();
		// Captured before UpdateWalkSpeed starts overwriting walkSpeed, so speed growth is always
		// measured from the inspector value.
		defaultWalkSpeed = walkSpeed;

		// Saved so StopSliding can restore the collider shape.
		defaultCharacterControllerHeight = controller.height;
		defaultCharacterControllerCenter = controller.center;

		fishFrenzyPowerup = GetComponent<FishFrenzyPowerup>();
		rocketPowerup = GetComponent<RocketPowerup>();
	}
	
	private void OnEnable()
	{
		// Makes this object the UICamera fall-through target, so presses not taken by UI reach
		// OnPress and count as jump taps.
		UICamera.fallThrough = gameObject;
	}
	
	private void OnDisable()
	{
		UICamera.fallThrough = null;
	}
	
	public void Restart()
	{
		jumpCount = 1;
		// Grants a second jump when the double-jump upgrade value, starting from a base of 0,
		// comes out above 0.
		if (MainGame.instance.GetUpgradedValue<DoubleJumpStatUpgradeDescription>(0) > 0)
		{
			jumpCount = 2;
		}
	}
	
	/// <summary>
	/// Brings the character back to life at startPosition. disableRagdoll re-enables the
	/// CharacterController that movement needs, and non-permanent powerups are finished so only
	/// permanent ones carry over.
	/// </summary>
	public void ResetPosition(Vector3 startPosition)
	{
		// Make sure we're active
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}

		disableRagdoll();

		RemoveActivePowerups(false);
		
		DirectionalPoint3 startPoint = MainGame.instance.currentTrackSection.startPoint;
		cachedTransform.rotation = startPoint.rotation;
		
		cachedTransform.position = startPosition;
		
		
		verticalSpeed = 0;
		moveSpeed = defaultWalkSpeed;
		offGroundFrameCount = 0;
		invincible = false;
		inputDisabled = false;
		
		// Starts camera height tracking at the spawn height instead of where the last run ended.
		cameraHeight = startPosition.y;
		
		GenerateWaterSplash generateWaterSplash = GetComponent<GenerateWaterSplash>();
		if (generateWaterSplash != null) 
		{
			generateWaterSplash.SetPositionY(startPosition.y);
		}
	}
	
	public void SetPenguin(PenguinDescription penguinDescription)
	{
		// Rebuilds only when a different description is given. The old model is destroyed, the new
		// one is created under penguinContainer, and its rigidbodies are made kinematic so they do
		// not fight the CharacterController.
		if (activePenguinDescription != penguinDescription)
		{
			if (penguinContent != null)
			{
				GameObject.Destroy(penguinContent.gameObject);
				penguinContent = null;
			}
			activePenguinDescription = penguinDescription;
			
			penguinContent = GameObjectUtils.InstantiateGameObject(activePenguinDescription.ingamePenguinName, penguinContainer).transform;
			activePenguinDescription.SetupPenguinParts(penguinContent.gameObject);
			
			cachedAnimation = penguinContent.animation;
			
			DisableAllRigibodies();
			blobShadow.targetTransform = penguinContent;
		}
	}
	
	void Update()
	{
		if (MainGame.instance.gamePaused == true)
		{
			return;
		}

		if (!inputDisabled)
		{
			ProcessInputs();
		}
		else
		{
			inputH = 0f;
			inputV = 0f;
		}





		// tapped is consumed once per frame. A tap that GetVerticalInput did not turn into a jump,
		// for example during its 0.2 s gap, is discarded here.
		tapped = false;

		if (!ragdollEnabled)
		{
			// Update walk speed
			UpdateWalkSpeed();
			
			// Calculate the actual movement direction
			Vector3 forwardDir = CalculateForwardDirection().normalized;

			cachedTransform.forward = forwardDir;
			targetDirection = forwardDir;


			// A rising track slope is dropped from the direction, so the move is not tilted
			// upward. CalculateForwardDirection already drops y entirely while airborne.
			if (targetDirection.y > 0)
			{
				targetDirection.y = 0;
			}
			if (inputV > 0 && CanJump())
			{
				ApplyJump();
			}

			// Averaging the speed before and after gravity follows the jump arc more closely. With
			// 5 before, gravity 25 and a 0.02 s frame, the speed becomes 4.5 and the frame moves
			// up by 4.75 × 0.02 = 0.095.
			float oldVerticalSpeed = verticalSpeed;
			ApplyGravity();
			float newVerticalSpeed = verticalSpeed;

			// Sideways movement
			targetDirection += cachedTransform.TransformDirection(new Vector3(0.4f, 0, 0) * inputH);

			float targetSpeed = CalculateTargetSpeed();
			// Eases toward the target instead of jumping to it. At 60 fps the lerp factor is 4/60
			// ≈ 0.067, closing about 7% of the gap each frame.
			moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed, speedSmoothing * Time.deltaTime);




			Vector3 movement = targetDirection * moveSpeed;
			movement.y += (oldVerticalSpeed + newVerticalSpeed) / 2;
			movement *= Time.deltaTime;

			// Sampled before Move, because landing resets the counter below, and OnLanded must
			// know whether the character had really been airborne.
			bool wasOffGroundLongEnough = IsOffGroundLongEnough();

			collisionFlags = controller.Move(movement);
			
			if (IsGrounded())
			{
				// Touching ground refills jumps and clears the input cooldown, so a jump can be
				// entered as soon as the character lands.
				jumpsLeft = jumpCount;
				offGroundFrameCount = 0;
				prevVerticalInputTime = 0;
				if (wasOffGroundLongEnough)
				{
					OnLanded();
				}
			}
			else
			{
				offGroundFrameCount++;
			}

			// Checked every live frame. OnDying turns on ragdoll, which stops this branch on later
			// frames.
			if (IsBelowWater())
			{
				OnDrowning();
			}
			// Only update the animation when character is probably on-screen, for performance
			if (!ragdollEnabled && !animationUpdateDisabled)
			{
				UpdateAnimations();
			}
		}
	}
	
	/// <summary>
	/// Writes the transform only when the z angle actually differs.
	/// </summary>
	public void SetLeanAngle(float leanAngle)
	{
		Vector3 euler = penguinAnimationContainer.localEulerAngles;
		if (euler.z != leanAngle)
		{
			euler.z = leanAngle;
			penguinAnimationContainer.localEulerAngles = euler;
		}
	}
	
	public float GetLeanAngle()
	{
		return penguinAnimationContainer.localEulerAngles.z;
	}
	#endregion
	
	
	private void OnLanded()
	{
		GameObject landEffect = MainGame.instance.InstantiateEffectGameObject(landEffectPrefab);
		landEffect.transform.position = cachedTransform.position;
	}
	

	/// <summary>
	/// Speed grows linearly with distance. The default 15 plus 0.005 per unit gives 20 at distance
	/// 1000 and reaches the cap of 30 at 3000.
	/// </summary>
	private void UpdateWalkSpeed()
	{
		walkSpeed = Mathf.Min(defaultWalkSpeed + MainGame.instance.levelContext.distanceTravelled * walkSpeedIncreaseSpeed, maxWalkSpeed);
	}
	
	/// <summary>
	/// Finishes enabled powerups, keeping permanent ones unless includePermanent is set. The cache
	/// is dropped only when something was finished.
	/// </summary>
	private void RemoveActivePowerups(bool includePermanent)
	{
		bool removedSomething = false;
		
		foreach (ActivePowerup activePowerup in cachedActivePowerups)
		{
			if (activePowerup.enabled)
			{
				if (includePermanent || !activePowerup.powerupDescription.IsPermanent())
				{
					activePowerup.Finish();
					removedSomething = true;
				}
			}	
		}
		
		if (removedSomething)
		{
			_cachedActivePowerups = null;
		}
	}
	
	/// <summary>
	/// Looks ahead along the track by one frame of travel at walkSpeed to get the direction. y is
	/// zeroed in the air so a jump does not follow the slope.
	/// </summary>
	private Vector3 CalculateForwardDirection()
	{
		Vector3 direction = MainGame.instance.currentTrackSection.GetForwardVectorAtPoint(cachedTransform.position, walkSpeed * Time.deltaTime);
		
		if (!IsGrounded())
		{
			direction.y = 0;
		}
		
		return direction;
	}
	
	/// <summary>
	/// Checked in priority order. Frozen stops everything, and a running spin is left to finish.
	/// Sliding plays dive and then slide. Near the ground it plays run, or getup right after a
	/// slide. Otherwise rising or falling velocity picks jump or falling.
	/// </summary>
	private void UpdateAnimations()
	{
        if (frozen)
        {
            cachedAnimation.Stop();
        }
        else if (cachedAnimation.IsPlaying("spin") || cachedAnimation.IsPlaying("slidespin"))
		{
			// Let the spin finish
		}
		else if (IsSliding())
		{
			if (!cachedAnimation.IsPlaying("dive") && !cachedAnimation.IsPlaying("slide"))
			{
				PlayAnimation("dive");
				cachedAnimation.PlayQueued("slide");
			}
		}
		else if (!IsOffGroundLongEnough())
		{
			if (cachedAnimation.IsPlaying("slide"))
			{
				PlayAnimation("getup");
			}
			else if (!cachedAnimation.IsPlaying("getup"))
			{
				PlayAnimation("PenguinRun");
			}
		}
		else if (controller.velocity.y > 0)
		{
			PlayAnimation("jump");
		}
		else
		{
			PlayAnimation("falling");
		}
	}
	
	public void PlayAnimation(string name)
    {
        if (!cachedAnimation.IsPlaying(name))
        {
            cachedAnimation.Play(name);
        }
    }
	
	/// <summary>
	/// overrideWalkSpeed wins over everything. Sliding multiplies walkSpeed by 1.2 and caps it: 20
	/// becomes 24, while 28 would give 33.6 and is clamped to 30.
	/// </summary>
	private float CalculateTargetSpeed()
	{
		if (overrideWalkSpeed != null)
		{
			return overrideWalkSpeed.Value;
		}
		else if (IsSliding())
		{
			return Mathf.Min(walkSpeed * slidingSpeedMultiplyer, slidingMaxSpeed);
		}
		else
		{
			return walkSpeed;
		}
	}
	
	/// <summary>
	/// While grounded and not rising, the speed is reset to one frame of gravity instead of
	/// accumulating. This keeps pressing the controller down so the Below flag stays set, without
	/// building up fall speed.
	/// </summary>
	private void ApplyGravity()
	{
		if (verticalSpeed <= 0 && IsGrounded())
		{
			verticalSpeed = -gravity * Time.deltaTime;
		}
		else
		{
			verticalSpeed -= gravity * Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Forcing the off-ground counter to the threshold makes the character count as airborne at
	/// once, so the jump animation plays and the next landing calls OnLanded.
	/// </summary>
	private void ApplyJump()
	{
		if (IsSliding())
		{
			StopSliding();
		}
		
		offGroundFrameCount = offGroundFrameCountTreshold;
		verticalSpeed = CalculateJumpVerticalSpeed(GetJumpHeight());
		
		// jumpsLeft equals jumpCount only for the first jump since touching ground, so the effect
		// appears for air jumps.
		if (jumpsLeft < jumpCount)
		{
			GameObject doubleJumpEffect = MainGame.instance.InstantiateEffectGameObject(doubleJumpEffectPrefab);
			doubleJumpEffect.transform.position = transform.position;
		}
		
		jumpsLeft--;
		
		if (jumpAudioClip != null)
		{
			AudioUtils.PlayOneShot(audio, jumpAudioClip, AudioChannelType.Character);
		}
		
		SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Counts the jumps made before this one. With jumpCount 2, the ground jump has 2 left and uses
	/// jumpHeights[0]; the air jump has 1 left and uses jumpHeights[1].
	/// </summary>
	private float GetJumpHeight()
	{
		int jumpsPerformed = jumpCount - jumpsLeft;
		if (jumpsPerformed > jumpHeights.Length)
		{
			return jumpHeights[jumpHeights.Length-1];
		}
		else
		{
			return jumpHeights[jumpsPerformed];
		}
	}
	
	private void StartSliding()
	{
		controller.height *= slidingSizeFactor;
		Vector3 slideCenter = controller.center;
		slideCenter.y *= slidingSizeFactor;
		controller.center = slideCenter;
	}
	
	private void StopSliding()
	{
		controller.height = defaultCharacterControllerHeight;
		controller.center = defaultCharacterControllerCenter;
	}
	
	/// <summary>
	/// Sliding is decided by the current track section mode, not by the collider shape set in
	/// StartSliding.
	/// </summary>
	public bool IsSliding()
	{
		return MainGame.instance.GetCurrentTrackSectionMode() == TrackSections.TrackSectionMode.Sliding;
	}
	
	/// <summary>
	/// Jumping is blocked while sliding, while jumpDisabled is set (frozen also sets it), and once
	/// jumpsLeft reaches 0.
	/// </summary>
	private bool CanJump()
	{
		return !jumpDisabled && !IsSliding() && jumpsLeft > 0;
	}
	
	private void ProcessInputs()
	{
		inputV = GetVerticalInput();
		inputH = GetHorizontalInput();
	}
	
	public void ResetInputs()
	{
		inputV = 0f;
		inputH = 0f;
	}
	
	public bool HasInputLeft()
	{
		return inputH < 0;
	}
	
	public bool HasInputRight()
	{
		return inputH > 0;
	}
	
	public bool HasInputUp()
	{
		return inputV > 0;
	}
	
	public bool HasInputDown()
	{
		return inputV < 0;
	}
	
	/// <summary>
	/// Reports only fresh presses. Holding up gives 1 in the first frame and 0 afterwards, because
	/// prevVerticalInput is then nonzero. For 0.2 s after any upward result it returns 0 without
	/// reading input, and a screen tap forces 1.
	/// </summary>
	public float GetVerticalInput()
	{
		float vertical = 0f;
		if (Time.time - prevVerticalInputTime >= 0.2f)
		{
			float rawVertical = Input.GetAxisRaw("Vertical");
			if (prevVerticalInput == 0)
			{
				vertical = rawVertical;
			}
			prevVerticalInput = rawVertical;
			if (tapped)
			{
				vertical = 1;
			}
			if (vertical > 0)
			{
				prevVerticalInputTime = Time.time;
			}
		}
		return vertical;
	}
	
	/// <summary>
	/// Combines the keyboard axis with device tilt: the snapped accelerometer x is tripled, added,
	/// and the sum clamped to [-1, 1], so a tilt reading near 0.2 alone steers at about 0.6.
	/// </summary>
	public float GetHorizontalInput()
	{
		float horizontal = Input.GetAxisRaw("Horizontal");
		
		float accelarationHorizontal = MathUtils.SnapToValue(InputUtils.GetAcceleration().x, 0.02f) * 3.0f;
		horizontal = Mathf.Max(Mathf.Min(horizontal + accelarationHorizontal, 1), -1);
		return horizontal;
	}
	
	/// <summary>
	/// Reflects the flags from the latest controller.Move in Update. Code that runs before that
	/// Move sees the previous frame's contact.
	/// </summary>
	public bool IsGrounded()
	{
		return (collisionFlags & CollisionFlags.Below) != 0;
	}
	
	public bool IsOffGroundLongEnough()
	{
		return offGroundFrameCount >= offGroundFrameCountTreshold;
	}
	
	/// <summary>
	/// Inverts h = v²/(2g). A 3 unit jump under gravity 25 needs an upward speed of √150 ≈ 12.25.
	/// </summary>
	private float CalculateJumpVerticalSpeed(float targetJumpHeight)
	{
		// From the jump height and gravity we deduce the upwards speed for the character to reach at the apex.
		return Mathf.Sqrt(2 * targetJumpHeight * gravity);
	}

	/// <summary>
	/// Casts up to 10 units down onto track surface layers. −100 means no ground was found, and
	/// GetCameraHeight then never treats it as higher.
	/// </summary>
	private float GetCurrentGroundY()
	{
		RaycastHit hit;
		if (Physics.Raycast(cachedTransform.position, Vector3.down, out hit, 10, MainGame.instance.trackSurfaceLayerMask ))
		{
			return hit.point.y;
		}
		else
		{
			return -100.0f;
		}
	}

	/// <summary>
	/// While grounded, the camera height follows the character. In the air it rises to meet higher
	/// ground found below. Otherwise it takes the track's camera height only if the character has
	/// dropped below the tracked value or the track value is above it, so small jumps leave the
	/// camera steady.
	/// </summary>
	public float GetCameraHeight()
	{
		if (IsGrounded())
		{
			cameraHeight = cachedTransform.position.y;
		}
		else
		{
			float currentGroundY = GetCurrentGroundY();
			
			if (currentGroundY > cameraHeight)
			{
				cameraHeight = currentGroundY;
			}
			else
			{
				float currentTrackCameraY = MainGame.instance.GetCurrentTrackCameraHeightAtPosition(cachedTransform.position);
				if (cachedTransform.position.y < cameraHeight || currentTrackCameraY > cameraHeight)
				{
					cameraHeight = currentTrackCameraY;
				}
			}
		}
		
		return cameraHeight;
	}
	
	private float cameraHeight;
	
	public Quaternion GetCameraRotation()
	{
		return MainGame.instance.currentTrackSection.GetCameraRotationAtPoint(cachedTransform.position);
	}
	
	public Vector3 GetEularAngleDeltaPerPathLengthUnit()
	{
		return MainGame.instance.currentTrackSection.GetEularAngleDeltaPerPathLengthUnit(cachedTransform.position);
	}
	
	#region Pickup callbacks
	public void OnStarPickUp(StarPickupDescription startPickupDescription)
	{
		MainGame.instance.AddStarScore(startPickupDescription.stars);

		if (!MainGame.instance.IsInFlightMode())
		{
			// The flight meter fills only outside flight mode, by the upgraded value of a 0.003
			// base for each star pickup.
			MainGame.instance.flightMeter += MainGame.instance.GetUpgradedValue<FlightFillStatUpgradeDescription>(0.003f);
		}

		GameEventManager.instance.NotifyStarPickup(startPickupDescription);

		OnComboPickup();
	}

	/// <summary>
	/// Pickups less than 1 s apart form a chain. The tenth in a chain plays a spin, sends an icon
	/// flying to the star counter and adds 10 stars. The count resets only after NotifyComboPickup,
	/// so listeners see 10.
	/// </summary>
	private void OnComboPickup()
	{
		if (Time.time - lastComboPickUpTime >= 1f)
		{
			comboPickUpCount = 0;
		}
		comboPickUpCount++;

		if (comboPickUpCount >= 10)
		{
			if (!animationUpdateDisabled)
			{
				if (IsSliding())
				{
					PlayAnimation("slidespin");
					cachedAnimation.PlayQueued("slide");
				}
				else
				{
					PlayAnimation("spin");
				}
			}

			Flycon.CreateInGame(MainGame.instance.InstantiateEffectGameObject("PickupPrefabs/Fish3Icon"), cachedTransform, StarIcon.instance.cachedTransform);

			// 10x bonus
			MainGame.instance.AddStarScore(10);
		}

		lastComboPickUpTime = Time.time;

		GameEventManager.instance.NotifyComboPickup(comboPickUpCount);

		if (comboPickUpCount >= 10)
		{
			comboPickUpCount = 0;
		}
	}

	public void OnCoinPickUp(CoinPickupDescription coinPickupDescription)
	{
		MainGame.instance.coins += MainGame.instance.GetUpgradedValue<GoldStatUpgradeDescription>(coinPickupDescription.coins);
		GameEventManager.instance.NotifyCoinPickup(coinPickupDescription);

		OnComboPickup();
	}

	public void OnTokenPickUp()
	{
		MainGame.instance.tokens++;
		GameEventManager.instance.NotifyTokenPickup();
	}

	public void OnPowerupPickup(PowerupPickup powerupPickup)
	{
		if (IsDead())
		{
			// can't collect this anymore, I'm dead
			return;
		}
		
		MainGame.instance.powerupsCollected++;
		
		Powerups.PowerupDescription powerupDescription;
		// A nonzero id picks a fixed description from the database; zero asks the generator for
		// the next one.
		if (powerupPickup.powerupDescriptionId != 0)
		{
			// Wish powerup or something else
			powerupDescription = DescriptionDatabase.FindDescription(powerupPickup.powerupDescriptionId) as Powerups.PowerupDescription;
		}
		else
		{
			// Regular pick up, generate a new powerup
			powerupDescription = PowerupGenerator.GenerateNextIngamePowerupDescription();
		}
		
		
		// Picking up the powerup already running just calls Reset on it. Otherwise the running
		// non-permanent powerups are finished first, so the new one replaces them.
		ActivePowerup activePowerup = GetActivePowerup(powerupDescription);
		if (activePowerup != null)
		{
			// Same powerup is still active, simply reset its duration
			activePowerup.Reset();
		}
		else
		{
			// This powerup is not yet active, activate it now
			RemoveActivePowerups(false);
			ActivePowerup newActivePowerup = powerupDescription.CreateActivePowerup(this);
			// Dropped after creation so later lookups see the new component.
			_cachedActivePowerups = null;
			PowerupAnimation powerupAnimation = GameObjectUtils.InstantiateGameObject("Powerup/PowerupAnimation", MainGame.instance.dynamicUI).GetComponent<PowerupAnimation>();
			powerupAnimation.SetPowerup(powerupDescription);
			newActivePowerup.powerupStartAnimation = powerupAnimation;
		}
		
		GameEventManager.instance.NotifyPowerupPickedUp(powerupDescription);
		GameEventManager.instance.NotifyPowerupUsed(powerupDescription);
	}
	
	public void OnLetterPickup(char letter)
	{
		MainGame.instance.AddLetterCollected(letter);
		GameEventManager.instance.NotifyLetterPickup(letter);
	}
	#endregion
	
	
	#region Ragdoll/Death
	public void SetLayer(int layer)
	{
		GameObjectUtils.SetLayerRecursively(cachedTransform, layer);
	}
	
	/// <summary>
	/// Makes every rigidbody in the model, and the object's own rigidbody, kinematic with zero
	/// velocity. It also turns off the colliders on the model's rigidbody objects, so only the
	/// CharacterController moves the character.
	/// </summary>
	private void DisableAllRigibodies()
	{
		// Disable rigidbody constaints
		Rigidbody[] rigidbodies = penguinContent.GetComponentsInChildren<Rigidbody>();
		
		foreach (Rigidbody rigidbody in rigidbodies)
		{
			if (!rigidbody.isKinematic)
			{
				rigidbody.velocity = Vector3.zero;
				rigidbody.isKinematic = true;
				rigidbody.useGravity = false; // Probably not needed since it's kinematic	
			}
			rigidbody.gameObject.collider.enabled = false;
		}
				
		Rigidbody monsterRigidbody = rigidbody;
		if (!monsterRigidbody.isKinematic)
		{
			monsterRigidbody.velocity = Vector3.zero;
			monsterRigidbody.isKinematic = true;
			monsterRigidbody.useGravity = false; // Probably not needed since it's kinematic	
		}
	}
	
	
	/// <summary>
	/// Leaves ragdoll mode. It sets the player layer, makes the bodies kinematic, turns off the
	/// death collider, resets the model under its container and re-enables the CharacterController,
	/// then starts the run animation.
	/// </summary>
	private void disableRagdoll()
	{
		if (ragdollEnabled)
		{
			SetLayer(MainGame.instance.playerLayer);
			ragdollEnabled = false;
			
			DisableAllRigibodies();
			
			deathCollider.enabled = false;
			rigidbody.constraints = RigidbodyConstraints.None;
			
			concussionEffect.SetActive(false);	
			
			penguinContent.localPosition = Vector3.zero;
			penguinContent.localRotation = Quaternion.identity;

			CharacterController monsterController = GetComponent<CharacterController>();
			monsterController.enabled = true;
			
			Vector3 drain = Vector3.zero;
			monsterController.Move(drain);

			cachedAnimation.Play("PenguinRun");
		}
	}
	
	/// <summary>
	/// Enters ragdoll mode. The object's rigidbody takes over with the controller's velocity so the
	/// body keeps its momentum, rotation is frozen, the death collider is switched on, and the ice,
	/// slide and speed effects are hidden.
	/// </summary>
	private void enableRagdoll()
	{
		if (!ragdollEnabled)
		{
			SetLayer(MainGame.instance.ragdollLayer);
			ragdollEnabled = true;

            iceBlock.SetActive(false);
            slidingParticle.SetActive(false);
            slidingSpeedEffect.SetActive(false);

			cachedAnimation.Stop();
			cachedAnimation.Play("impact");
			
			CharacterController monsterController = GetComponent<CharacterController>();
			monsterController.enabled = false;
			
			Rigidbody monsterRigidbody = rigidbody;
			monsterRigidbody.isKinematic = false;
			monsterRigidbody.useGravity = true;
			monsterRigidbody.velocity = monsterController.velocity;
			
			deathCollider.enabled = true;
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		}
	}
	#endregion
	

	#region Collisions
	/// <summary>
	/// Reacts only while ragdolling. Smoke spawns for impacts with a relative speed of at least 2,
	/// at most once every 0.1 s for its pool.
	/// </summary>
	public void OnCollisionEnter(Collision collision)
	{
		if (ragdollEnabled)
		{
			if (collision.relativeVelocity.magnitude >= 2)
			{
				// Collisions cause smoke, mostly used for the rolling of the plane wheels
				if (Time.time - MainGame.instance.GetEffectPool(collisionSmokePrefab).lastBorrowTime >= 0.1f) // For performance
				{
					GameObject smoke = MainGame.instance.InstantiateEffectGameObject(collisionSmokePrefab);
					smoke.transform.position = collision.contacts[0].point;
					smoke.transform.particleSystem.Play();
				}
			}

			// Collision with the ground
			if ( (MainGame.instance.trackSurfaceLayerMask.value & (1 << collision.collider.gameObject.layer) ) != 0)
			{
				cachedAnimation.Play("death");
				concussionEffect.SetActive(true);
			}
		}
	}

 	private void OnImpactDeath()
 	{
		OnDying();
 		Camera.main.SendMessage("OnDeath", true); // Playing concussion
 	}
	private void OnExplosionDeath()
 	{
		OnDying();
 		Camera.main.SendMessage("OnDeath", false); // Not playing concussion
 	}
	
	private void OnDrowning()
	{
		OnDying();
		Camera.main.SendMessage("OnDrowning");
	}
	
	/// <summary>
	/// Shared by every death path: it switches to ragdoll first, then notifies MainGame, using the
	/// tutorial message while in the tutorial.
	/// </summary>
	private void OnDying()
	{
		enableRagdoll();
		
		if (MainGame.instance.IsInTutorial())
		{
			MainGame.instance.SendMessage("OnDyingInTutorial");
		}
		else
		{
			MainGame.instance.SendMessage("OnDying");
		}
	}
	
	// This event is triggered when a bouncable obstruction hit
	public void OnControllerColliderHit(ControllerColliderHit collision)
	{
		// The hit object picks its reaction by message name, and neither message needs a receiver.
		if (invincible)
		{
			// Should still push objects
			collision.gameObject.SendMessage("OnInvinciblePlayerHit", collision, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			collision.gameObject.SendMessage("OnPlayerHit", collision, SendMessageOptions.DontRequireReceiver);
		}
	}
	#endregion
	
	public bool IsBelowWater()
	{
		return cachedTransform.position.y <= MainGame.instance.GetWaterY();
	}
	
	/// <summary>
	/// Dead means ragdoll mode, which is also the state before the first ResetPosition.
	/// </summary>
	public bool IsDead()
	{
		return ragdollEnabled;
	}
	
	public bool HasActivePowerup<T>() where T : ActivePowerup
	{
		return GetActivePowerup<T>() != null;
	}
	
	/// <summary>
	/// Matches with `is`, so subclasses of T count.
	/// </summary>
	public T GetActivePowerup<T>() where T : ActivePowerup
	{
		foreach (ActivePowerup activePowerup in cachedActivePowerups)
		{
			if (activePowerup is T && activePowerup.enabled == true)
			{
				return activePowerup as T;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Unlike GetActivePowerup&lt;T&gt;, this matches only the exact runtime type, not subclasses.
	/// </summary>
	public bool HasActivePowerupType(Type type)
	{
		foreach (ActivePowerup activePowerup in cachedActivePowerups)
		{
			if (activePowerup.enabled && activePowerup.GetType().Equals(type))
			{
				return true;
			}
		}

		return false;
	}
	
	public ActivePowerup GetActivePowerup(Powerups.PowerupDescription powerupDescription)
	{
		foreach (ActivePowerup activePowerup in cachedActivePowerups)
		{
			if (activePowerup.powerupDescription == powerupDescription && activePowerup.enabled == true)
			{
				return activePowerup;
			}
		}
		
		return null;
	}
	
	public void AddPowerup(Powerups.PowerupDescription powerupDescription)
	{
		// An ActivePowerup component is created only when TryToApplyPowerup returns false, and the
		// cache is dropped so later lookups find it.
		if (!powerupDescription.TryToApplyPowerup(this))
		{
			powerupDescription.CreateActivePowerup(this);
			_cachedActivePowerups = null;
		}
	}

	public Vector3 GetVelocity()
	{
		return controller.velocity;
	}
	
	public void SetVisible(bool visible)
	{
		GameObjectUtils.SetVisible(gameObject, visible);
        blobShadow.gameObject.SetActive(visible);
	}
	
	/// <summary>
	/// Receives presses through UICamera's fall-through target and ignores them while paused.
	/// Update consumes the flag.
	/// </summary>
	void OnPress(bool isDown)
	{
		if (isDown && !MainGame.instance.gamePaused)
		{
			tapped = true;
		}
	}
}
