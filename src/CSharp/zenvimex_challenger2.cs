using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using EventExtension;

public class RocketStatUpgradeDescription : StatUpgradeDescription {
	public int distance;

	public RocketStatUpgradeDescription() : base() {}

	public override string name { get { return "Rocket"; } }
	public override string iconPrefab { get { return "Icon/StatUpgradeRocket"; } }

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		distance = ParseIntXmlAttribute(element, "distance");
	}

	public override string GetUpgradeText() {
		Utils.LocalizationUtils.SetTempReplacementText("amount", distance.ToString());
		return "+"+Utils.LocalizationUtils.Get("DistanceAmount");
	}

	public override float ModifyValue(float value) {
		return value + distance;
	}

	public override void Merge(StatUpgradeDescription statUpgradeDescription) {
		Merge(statUpgradeDescription as RocketStatUpgradeDescription);
	}

	public void Merge(RocketStatUpgradeDescription rocketStatUpgradeDescription) {
		distance += rocketStatUpgradeDescription.distance;
	}
}
public class ScoreStatUpgradeDescription : PercentageStatUpgradeDescription {
	public ScoreStatUpgradeDescription() : base() {}
	
	override public string name { get { return "Score"; } }
	override public string iconPrefab { get { return "Icon/StatUpgradeScoreMultiplier"; } }
	
}

public abstract class StatUpgradeDescription : Description {
	public StatUpgradeDescription() : base() {}

	public virtual string iconPrefab {
		get {
			return null;
		}
	}
		
	public UnityEngine.GameObject CreateIcon(UnityEngine.Transform attachToParent) {
		if (iconPrefab != null) {
			return Utils.GameObjectUtils.InstantiateGameObject(iconPrefab, attachToParent);
		}
		return null;
	}

	public StatUpgradeDescription Clone() {
		StatUpgradeDescription clone = System.Activator.CreateInstance(GetType()) as StatUpgradeDescription;
		clone.Merge(this);
		return clone;
	}

	public abstract string GetUpgradeText();
	public abstract float ModifyValue(float value);
	public abstract void Merge(StatUpgradeDescription statUpgradeDescription);
}

public class StatUpgradeXmlToTypeMappings {
	
	public static Dictionary<string, System.Type> mappings;
	
	
	static StatUpgradeXmlToTypeMappings() {
		mappings = new Dictionary<string, System.Type>();
		
		mappings.Add("magnet", typeof(MagnetStatUpgradeDescription));
		mappings.Add("rocket", typeof(RocketStatUpgradeDescription));
		mappings.Add("invincibility", typeof(InvincibilityStatUpgradeDescription));
		mappings.Add("flight", typeof(FlightStatUpgradeDescription));
		mappings.Add("score", typeof(ScoreStatUpgradeDescription));
		mappings.Add("bonusStar", typeof(BonusStarStatUpgradeDescription));
		mappings.Add("crateCoins", typeof(CrateCoinsStatUpgradeDescription));
		mappings.Add("doubleJump", typeof(DoubleJumpStatUpgradeDescription));
		mappings.Add("flightFill", typeof(FlightFillStatUpgradeDescription));
		mappings.Add("freeLife", typeof(FreeLifeStatUpgradeDescription));
		mappings.Add("hitMushroom", typeof(HitMushroomStatUpgradeDescription));
		mappings.Add("hitObstacle", typeof(HitObstacleStatUpgradeDescription));
		mappings.Add("iceBlockTaps", typeof(IceBlockTapsStatUpgradeDescription));
		mappings.Add("removeSnow", typeof(RemoveSnowStatUpgradeDescription));
		mappings.Add("gold", typeof(GoldStatUpgradeDescription));
		mappings.Add("boosterCost", typeof(BoosterCostStatUpgradeDescription));
		mappings.Add("flightMeterStart", typeof(FlightMeterStartStatUpgradeDescription));
		mappings.Add("magnetRadius", typeof(MagnetRadiusStatUpgradeDescription));
	}

	public static StatUpgradeDescription CreateStatUpgradeDescriptionFromXmlName(string xmlName) {
		if (mappings.ContainsKey(xmlName)) {
			return System.Activator.CreateInstance(mappings[xmlName]) as StatUpgradeDescription;
		}
		return null;
	}
}
public class CoinPickup : Pickup {

	public CoinPickup() : base() {}

	public CoinPickupDescription coinPickupDescription { get { return pickupDescription as CoinPickupDescription; } }
	
	public override UnityEngine.Transform GetFlyIconTarget () {
		return CoinIcon.instance.cachedTransform;
	}
	
	protected override void OnPickedUp(MonsterController playerController) {
		playerController.OnCoinPickUp(coinPickupDescription);
	}
}
public class CoinPickupDescription : GamePickupDescription {

	public int coins;

	public CoinPickupDescription() : base() {}
	
	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		coins = ParseIntXmlAttribute(element, "coins");
	}
	
	public override Pickup AddPickupComponent(UnityEngine.GameObject gameObject) {
		return gameObject.AddComponent<CoinPickup>();
	}
}
public class FishMagnetEffect : UnityEngine.MonoBehaviour {
	
	private MonsterController playerController;
	private UnityEngine.Transform target;
	private UnityEngine.Transform thisTransform;
	private UnityEngine.Transform parentTransform;

	public void Start () {
		thisTransform = transform;
		parentTransform = transform.parent;
		
		var sphereCollider = collider as UnityEngine.SphereCollider;
		sphereCollider.radius = MainGame.instance.GetUpgradedValue<MagnetRadiusStatUpgradeDescription> (sphereCollider.radius);
	}
	
	public void OnDisable () {
		UnityEngine.Object.Destroy (gameObject);
	}

	public void LateUpdate () {
		if (target != null) {
			parentTransform.position = UnityEngine.Vector3.Lerp (thisTransform.position, target.position, UnityEngine.Time.deltaTime * 10) + (playerController.GetVelocity() / 2) * UnityEngine.Time.deltaTime;
		}
	}
	
	public void OnTriggerEnter(UnityEngine.Collider other) {
		if (other.gameObject.tag == "Player") {
			playerController = other.gameObject.GetComponent<MonsterController>();
			target = other.transform;
			this.collider.enabled = false;
		}
	}
}
public class FishMagnetPickupModifier : PickupModifier {
	
	public FishMagnetPowerup fishMagnetPowerup;
	
	public FishMagnetPickupModifier (FishMagnetPowerup fishMagnetPowerup) : base () {
		this.fishMagnetPowerup = fishMagnetPowerup;
	}
	
	public override UnityEngine.GameObject ModifyPickup (UnityEngine.GameObject pickup) {
		fishMagnetPowerup.SetFishMagnetEffect(pickup, true);
		return pickup;
	}
}
public abstract class GamePickupDescription : PickupDescription {

	public string pickupEffectPrefab;
	public string prefab;
	public string flyIconPrefab;

	public GamePickupDescription() : base() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		prefab = ParseStringXmlAttribute(element, "prefab");
		flyIconPrefab = ParseStringXmlAttribute(element, "flyIconPrefab");
		pickupEffectPrefab = ParseStringXmlAttribute(element, "pickupEffectPrefab");
	}

	public override GamePickupDescription GetGamePickup() {
		return this;
	}

	public abstract Pickup AddPickupComponent(UnityEngine.GameObject gameObject);	

	public virtual string GetPrefabName(LevelContext levelContext) {
		return prefab;
	}
}
public class ItemPickup : UnityEngine.MonoBehaviour {
	public UnityEngine.AudioClip pickupSound;
	public UnityEngine.GameObject pickupParticleEffect;
	public int itemDescriptionId;

	public void OnTriggerEnter(UnityEngine.Collider other) {
		if (other.gameObject.tag == "Player") {
			if (itemDescriptionId > 0) {
				ItemDescription itemDescription = DescriptionDatabase.FindDescription<ItemDescription>(itemDescriptionId);
				if (itemDescription != null) {
					MainGame.instance.itemsCollected.Add(itemDescription.CreateItem());
				}
			}
			
			UnityEngine.Object.DestroyObject(gameObject);
			
			if (pickupParticleEffect != null) {
				var go = MainGame.instance.InstantiateEffectGameObject (pickupParticleEffect);
				go.transform.position = transform.position;
			}
			if (pickupSound != null) Utils.AudioUtils.PlayOneShot(MainGame.instance.playerController.audio, pickupSound, AudioChannelType.UI_Collect);
		}
	}
}
public class LetterPickup : Pickup {

	public char letter;
	private UnityEngine.GameObject tokenGameObject;

	public LetterPickup() : base() {}
	
	
	protected override void OnEnablePickup() {
		letter = (char)0;
		if (MainGame.instance.lettersLeft.Count > 0) {
			letter = MainGame.instance.lettersLeft[Utils.RandomUtils.RangeInt(0, MainGame.instance.lettersLeft.Count)];
			MainGame.instance.lettersLeft.Remove(letter);
			tokenGameObject = Utils.GameObjectUtils.InstantiateGameObject("PickupPrefabs/letters/Letter_"+letter, base.transform);
		}
	}
	
	protected override void OnDisablePickup() {
		if(HasLetter()) {
			MainGame.instance.lettersLeft.Add(letter);
		}
		if (tokenGameObject != null) {
			UnityEngine.Object.Destroy(tokenGameObject);
			tokenGameObject = null;
		}
	}

	private bool HasLetter() {
		return letter != (char)0;
	}
	
	protected override void OnPickedUp(MonsterController playerController) {
		if(HasLetter()) {
			playerController.OnLetterPickup(letter);
		}
	}
}
public class LetterPickupDescription : GamePickupDescription {
	
	public LetterPickupDescription() : base () {}
	
	public override Pickup AddPickupComponent(UnityEngine.GameObject gameObject) {
		return gameObject.AddComponent<LetterPickup>();
	}
}

public abstract class Pickup : UnityEngine.MonoBehaviour	
{
	public static List<Pickup> allActivePickups = new List<Pickup>();

	public GamePickupDescription pickupDescription;
	public UnityEngine.AudioClip pickupSound;
	
	private UnityEngine.Vector3 defaultScale;
	private UnityEngine.Quaternion defaultRotation;
	
	public void Awake() {
		defaultScale = transform.localScale;
		defaultRotation = transform.rotation;
	}
	
	public void OnEnable () {
		FishMagnetEffect fishMagnetEffect = GetComponentInChildren<FishMagnetEffect>();
		if(fishMagnetEffect != null) {
			fishMagnetEffect.enabled = false;
			fishMagnetEffect.gameObject.collider.enabled = false;
		}
		allActivePickups.Add(this);
		OnEnablePickup();
	}

	public void OnDisable () {
		transform.localScale = defaultScale;
		transform.rotation = defaultRotation;
		allActivePickups.Remove(this);
		OnDisablePickup();
	}

	protected virtual void OnEnablePickup() {
	}

	protected virtual void OnDisablePickup() {
	}
	
	public void OnTriggerEnter(UnityEngine.Collider other) {
		if (other.gameObject.tag == "Player") {
			MonsterController playerController = other.GetComponent<MonsterController>();
			if (playerController != null && !playerController.IsDead()) {

				if(pickupDescription.pickupEffectPrefab != null) {
					var go = MainGame.instance.InstantiateEffectGameObject ( pickupDescription.pickupEffectPrefab );
					Utils.GameObjectUtils.AttachGameObjectToParent(go.transform, MainGame.instance.playerController.cachedTransform, true);
				}
				
				string flyIconPrefabName = GetFlyIconPrefabName();
				if (flyIconPrefabName != null) {
					Flycon.CreateInGame(MainGame.instance.InstantiateEffectGameObject(flyIconPrefabName), transform, GetFlyIconTarget());
				}
				if (pickupSound != null) Utils.AudioUtils.PlayOneShot(MainGame.instance.playerController.audio, pickupSound, AudioChannelType.UI_Collect);
				Destroy();
				
				OnPickedUp(playerController);
			}
		}
	}

	protected abstract void OnPickedUp(MonsterController playerController);

	public virtual string GetFlyIconPrefabName() {
		return pickupDescription.flyIconPrefab;
	}
	
	public virtual UnityEngine.Transform GetFlyIconTarget () {
		return null;
	}

	public virtual void Destroy () {
		Utils.GameObjectUtils.GameObjectPoolAwareDestroy(gameObject);
	}
}

public abstract class PickupDescription : Description {
	public PickupDescription() : base() {}
	public abstract GamePickupDescription GetGamePickup();
}
public class PickupGroupDescription : PickupDescription{


	public List<PickupGroupEntryDescription> entries;
	
	public PickupGroupDescription() : base() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);

		entries = new List<PickupGroupEntryDescription>();		
		
		foreach(var pickupElement in element.Elements("pickup")) {
			PickupGroupEntryDescription pickupDescription = new PickupGroupEntryDescription();
			pickupDescription.InitializeFromXml(pickupElement);
			entries.Add(pickupDescription);
		}		
	}

	public void RefreshWeight(LevelContext levelContext) {
		foreach(PickupGroupEntryDescription entryDescription in entries) {
			entryDescription.RefreshWeight(levelContext);
		}
	}
	
	public bool AreAllEntriesZeroWeight () {
		foreach(PickupGroupEntryDescription entryDescription in entries) {
			if(entryDescription.weight != 0) {
				return false;
			}
		}
		return true;
	}

	public override GamePickupDescription GetGamePickup() {
		var weights = new float[entries.Count];
		for(int i = 0; i < entries.Count; ++i) {
			weights[i] = entries[i].weight;
		}
		
		int index = Utils.RandomUtils.PickRandomWeightedFloats(weights);
		if(index != -1) {
			return entries[index].pickupDescription.GetGamePickup();			
		}
		return null;
	}

	
}

public class PickupGroupEntryDescription : Description {

	public int pickupId;
	public PickupDescription _pickupDescription;
	public Requirements.RequirementGroup requirements;

	private float baseWeight;
	
	public PickupGroupEntryDescription() : base() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		pickupId = ParseIntXmlAttribute(element, "pickupId");
		baseWeight = ParseFloatXmlAttribute(element, "baseWeight");
		requirements = ParseRequirementGroupFromChildXmlElement(element, "requirements");
		weight = baseWeight;
	}

	public PickupDescription pickupDescription {
		get {
			if (pickupId != 0 && _pickupDescription == null) {
				_pickupDescription = DescriptionDatabase.FindDescription<PickupDescription>(pickupId);
			}
			return _pickupDescription;
		}
	}

	public float weight { get; private set; }

	public void RefreshWeight(LevelContext levelContext) {
		var pickupGroupDescription = pickupDescription as PickupGroupDescription;
		if(pickupGroupDescription != null) {
			pickupGroupDescription.RefreshWeight(levelContext);
		}
		weight = CalculateWeight(levelContext);
	}

	private float CalculateWeight (LevelContext levelContext) {
		var pickupGroupDescription = pickupDescription as PickupGroupDescription;
		if(pickupGroupDescription != null && pickupGroupDescription.AreAllEntriesZeroWeight()) {
			return 0;
		}
		if(requirements == null || requirements.IsSatisfied(levelContext)) {
			return baseWeight;
		}
		return 0;
	}
}
public abstract class PickupModifier {		
	public abstract UnityEngine.GameObject ModifyPickup(UnityEngine.GameObject pickup);
}
public class PowerupPickup : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject pickupParticleEffect;
	public int powerupDescriptionId;
	
	public void OnTriggerEnter(UnityEngine.Collider other) {		
		if (other.gameObject.tag == "Player") {			
			other.gameObject.SendMessage("OnPowerupPickup", this);
			UnityEngine.Object.DestroyObject(gameObject);
			
			if (pickupParticleEffect != null) {
				var go = MainGame.instance.InstantiateEffectGameObject (pickupParticleEffect);
				go.transform.position = transform.position;
			}
		}
	}
}
public class StarPickup : Pickup {

	public StarPickupDescription starPickupDescription { get { return pickupDescription as StarPickupDescription; } }

	public StarPickup() : base() {}

	public override UnityEngine.Transform GetFlyIconTarget () {
		return StarIcon.instance.cachedTransform;
	}

	protected override void OnPickedUp(MonsterController playerController) {		
		playerController.OnStarPickUp(starPickupDescription);
	}
}
public class StarPickupDescription : GamePickupDescription {

	public int stars;

	public StarPickupDescription() : base() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		stars = ParseIntXmlAttribute(element, "stars");
	}
	
	public override Pickup AddPickupComponent(UnityEngine.GameObject gameObject) {
		return gameObject.AddComponent<StarPickup>();
	}
}
public class TokenPickup : Pickup  {

	public TokenPickup() : base() {}

	public override string GetFlyIconPrefabName() {
		return MainGame.instance.GetWeeklyChallengeCollectibleTask().description.iconPrefab;
	}
	
	public override UnityEngine.Transform GetFlyIconTarget() {
		return CollectibleTokenIcon.instance.cachedTransform;
	}
	
	protected override void OnPickedUp(MonsterController playerController) {
		playerController.OnTokenPickUp();
	}
}
public class TokenPickupDescription : GamePickupDescription {

	public TokenPickupDescription() : base() {}

	public override Pickup AddPickupComponent(UnityEngine.GameObject gameObject) {
		return gameObject.AddComponent<TokenPickup>();
	}
	
	public override string GetPrefabName(LevelContext levelContext) {
		CollectibleTask currentTask = levelContext.mainGame.GetWeeklyChallengeCollectibleTask();
		return currentTask.collectibleTaskDescription.tokenPrefab;
	}
}
public class PlayerSelectionScene : Utils.SingletonBehaviour {

	public UnityEngine.Camera targetCamera;
	
	public PenguinDescription selectedPenguinDescription;
	public event System.Action<PenguinDescription> penguinSelectEvent;
	
	private List<UnityEngine.GameObject> penguins;
	private UnityEngine.GameObject targetPenguin;
	public string[] penguinSelectAnimationNames = new string[] { "select", "tinyjump", "wave", "bowing" };
	public float penguinSpacing = 4;
	
	private void Awake() {
		RegisterInstance();
	}
	
	private void Start() {

		Menus.instance.resourcePanel.SetActive(true);
		
		ClothingItemDatabase.EnsureDefaultItems(MainController.instance.localPlayer);
		
		PenguinDescription[] allPenguinDescriptions = PenguinDatabase.GetAllPenguinDescriptionsInShop();

		UnityEngine.GameObject penguinToSelect = null;
		penguins = new List<UnityEngine.GameObject>();
		for(int i = 0; i < allPenguinDescriptions.Length; ++i) {
			PenguinDescription penguinDescription = allPenguinDescriptions[i];
			if (penguinDescription.AvailableInShop() || MainController.instance.localPlayer.OwnsItem(penguinDescription, 1)) {
				UnityEngine.GameObject penguin = BradevioMainController.instance.InstantiateGameObjectUnderRootScene ("CharacterSelection/selection_penguin");
				SelectionPenguinController controller = penguin.GetComponent<SelectionPenguinController>();
				controller.SetPenguinDescription(penguinDescription);
				penguins.Add (penguin);
				controller.PlayAnimation("idle");
				
				if (penguinDescription == MainController.instance.localPlayer.lastSelectedPenguin) {
					penguinToSelect = penguin;
				}
			}
		}
		Utils.GameObjectUtils.PositionInGrid(penguins, UnityEngine.Vector3.zero, 0, 0, penguinSpacing);

		if (penguinToSelect == null) {
			penguinToSelect = penguins [0];
		}

		UnityEngine.Vector3 cameraPosition = targetCamera.transform.position;
		cameraPosition.z = penguinToSelect.transform.position.z - 5;
		targetCamera.transform.position = cameraPosition;

		SelectPenguin(penguinToSelect, false);
		
		Utils.CameraUtils.FadeCamera(0.2f, false);
	}
	
	public static PlayerSelectionScene instance { get { return GetInstance<PlayerSelectionScene>(); } }
	
	void OnEnable() {
		Menus.instance.penguinSelectionMenu.menuBase.Activate();
		GameEventManager.instance.PurchasedPenguinEvent += OnPurchasedPenguinEvent;
		GameEventManager.instance.PenguinLevelledUpEvent += OnPenguinLevelledUpEvent;
	}
	
	
	void OnDisable() {
		if(!MainController.instance.quit) {
			if (Menus.instance != null) {
				Menus.instance.penguinSelectionMenu.menuBase.Deactivate();
			}
			if (GameEventManager.instance != null) { 
		    	GameEventManager.instance.PurchasedPenguinEvent -= OnPurchasedPenguinEvent;
				GameEventManager.instance.PenguinLevelledUpEvent -= OnPenguinLevelledUpEvent;
			}
		}
	}
	
	public void OnPenguinLevelledUpEvent(PenguinItem penguinItem) {
		var penguin = FindPenguin (penguinItem.penguinDescription);
		penguin.PlayAnimation ("celebrate");
		penguin.QueueAnimation ("idle");
	}
	
	private void OnPurchasedPenguinEvent(PenguinDescription penguinDescription) {
		var penguin = FindPenguin(penguinDescription);
		if (penguin != null) {
			penguin.PlayAnimation (penguinSelectAnimationNames [Utils.RandomUtils.RangeInt (0, penguinSelectAnimationNames.Length)]);
			penguin.QueueAnimation ("idle");
			if (penguinDescription != selectedPenguinDescription) {
				selectedPenguinDescription = penguinDescription;
				penguinSelectEvent.Fire (selectedPenguinDescription);
				FocusCameraOnPenguin (penguin.gameObject, false);
			}
		}
	}
	
	public SelectionPenguinController selectedPenguinController {
		get {
			if (targetPenguin != null) {
				return targetPenguin.GetComponent<SelectionPenguinController>();
			}
			return null;
		}
	}
	
	public void SelectPenguin(UnityEngine.GameObject newPenguin, bool instant) {
		if (newPenguin != targetPenguin) {
			targetPenguin = newPenguin;
			SelectionPenguinController selectionPenguinController = selectedPenguinController;
			selectionPenguinController.PlayAnimation(penguinSelectAnimationNames[Utils.RandomUtils.RangeInt(0, penguinSelectAnimationNames.Length)]);
			selectionPenguinController.QueueAnimation ("idle");
			selectedPenguinDescription = selectionPenguinController.penguinDescription;
			penguinSelectEvent.Fire (selectedPenguinDescription);
			selectionPenguinController.PlaySound ();
		}
		FocusCameraOnPenguin(targetPenguin, instant);
	}
	
	public bool IsSelectedPenguinLocked() {
		return !MainController.instance.localPlayer.OwnsItem (selectedPenguinDescription, 1);
	}
	
	private void FocusCameraOnPenguin(UnityEngine.GameObject penguin, bool instant) {
		UnityEngine.Vector3 cameraPosition = targetCamera.transform.position;
		cameraPosition.z = penguin.transform.position.z;
		FocusCameraOnPosition (cameraPosition, instant);
	}
	
	private void FocusCameraOnPosition(UnityEngine.Vector3 targetPosition, bool instant) {
		if (instant) {
			targetCamera.transform.position = targetPosition;
		}
		else {
			Holoville.HOTween.HOTween.To (targetCamera.gameObject.transform, 1, new Holoville.HOTween.TweenParms()
			                              .Prop ("position", targetPosition)
			                              .Ease (Holoville.HOTween.EaseType.EaseOutQuint)
			                              .OnComplete (Set_OffCon)
			                              );
		}
	}
	
	void Set_OffCon()
	{
		MainController.instance.Set_ShowOffCon (true);
		MainController.instance.Visible_OfferCon ();
	}
	
	public UnityEngine.GameObject GetClosestPenguin(UnityEngine.Vector3 point) {
		UnityEngine.GameObject closestPenguin = penguins[0];
		float closestPenguinSqrMagnitude = (closestPenguin.transform.position - point).sqrMagnitude;
		for(int i = 1; i < penguins.Count; ++i) {
			float sqrMagnitude = (penguins[i].transform.position - point).sqrMagnitude;
			if(sqrMagnitude < closestPenguinSqrMagnitude) {
				closestPenguin = penguins[i];
				closestPenguinSqrMagnitude = sqrMagnitude;
			}
		}
		return closestPenguin;
	}
	
	public void SelectPenguinToTheRight() {
		if (targetPenguin != null) {
			var penguinIndex = GetTargetPenguinIndex() - 1;
			if (penguinIndex >= 0) {
				SelectPenguin( penguins[penguinIndex], false );
			}
		}
	}
	
	public void SelectPenguinToTheLeft() {
		if (targetPenguin != null) {
			var penguinIndex = GetTargetPenguinIndex() + 1;
			if (penguinIndex < penguins.Count) {
				SelectPenguin( penguins[penguinIndex], false );
			}
		}	
	}

	private int GetTargetPenguinIndex() {
		return penguins.IndexOf(targetPenguin);
	}

	public bool HasMorePenguinToTheRight() {
		return GetTargetPenguinIndex() > 0;
	}
	public bool HasMorePenguinToTheLeft() {
		return GetTargetPenguinIndex() < penguins.Count - 1;
	}
	private SelectionPenguinController FindPenguin(PenguinDescription penguinDescription) {
		foreach(UnityEngine.GameObject penguin in penguins) {
			var controller = penguin.GetComponent<SelectionPenguinController>();
			if (controller.penguinDescription == penguinDescription) {
				return controller;
			}
		}
		return null;
	}
	
	private UnityEngine.Vector3 lastDragMousePosition;
	private UnityEngine.Vector3 dragSpeed;
	public void OnDrag () {
		Holoville.HOTween.HOTween.Kill( targetCamera.gameObject.transform );
		
		UnityEngine.Vector3 mousePosition = UnityEngine.Input.mousePosition;
		if(lastDragMousePosition != mousePosition) {
			UnityEngine.Vector3 cameraPosition = targetCamera.transform.position;
			cameraPosition.z += GetMousePositionInWorld(lastDragMousePosition).z - GetMousePositionInWorld(mousePosition).z;
			targetCamera.transform.position = cameraPosition;
			
			dragSpeed = mousePosition - lastDragMousePosition;
			lastDragMousePosition = mousePosition;
		} else {
			dragSpeed = UnityEngine.Vector3.zero;
		}
	}
	
	public void OnPress (bool isDown) {
		if(isDown) {
			dragSpeed = UnityEngine.Vector3.zero;
			lastDragMousePosition = UnityEngine.Input.mousePosition;
		} else {
			if(dragSpeed != UnityEngine.Vector3.zero) {
				UnityEngine.Vector3 cameraPosition = targetCamera.transform.position;
				if(dragSpeed.x >= 5) {
					cameraPosition.z += penguinSpacing / 2;
				}
				else if(dragSpeed.x <= -5) {
					cameraPosition.z -= penguinSpacing /2;
				}
				SelectPenguin(GetClosestPenguin(cameraPosition), false);
			}
		}
	}
	
	private UnityEngine.Vector3 GetMousePositionInWorld(UnityEngine.Vector3 mousePosition) {
		mousePosition.z = (collider.ClosestPointOnBounds(targetCamera.transform.position) - targetCamera.transform.position).magnitude;
		return targetCamera.ScreenToWorldPoint(mousePosition);
	}
	
	public void SetDraggingEnabled(bool enabled) {
		if (collider != null) {
			collider.enabled = enabled;
		}
	}
	
	private void OnDestroy() {
		MainController.instance.Set_ShowOffCon (false);
		MainController.instance.UnVisible_OfferCon ();
		RemoveInstance();
	}
}
public class SelectionPenguinController : UnityEngine.MonoBehaviour {
	
	public PenguinDescription penguinDescription;
	private UnityEngine.GameObject penguinGameObject;
	private UnityEngine.Animation penguinAnimation;
	
	public void SetPenguinDescription(PenguinDescription penguinDescription) {
		this.penguinDescription = penguinDescription;
		penguinGameObject = Utils.GameObjectUtils.InstantiateGameObject (penguinDescription.selectionPenguinName, transform);
		penguinAnimation = penguinGameObject.animation;
		
		RefreshPenguinParts();
	}
	
	public void RefreshPenguinParts () {
		penguinDescription.SetupPenguinParts(penguinGameObject);
	}
	
	public void SetPenguinPartsVisible(string[] partNames, bool visible) {
		PenguinParts.SetPartsVisible(penguinGameObject, partNames, visible);
	}

	public void PlaySound () {
		Utils.AudioUtils.PlayAudio (penguinGameObject.audio, penguinGameObject.audio.clip, AudioChannelType.Character);
	}
	
	public void PlayAnimation( string animationName ) {
		penguinAnimation.Stop ();
		penguinAnimation.Play (animationName);
	}
	
	public void QueueAnimation( string animationName ) {
		penguinAnimation.PlayQueued (animationName);
	}
	
	
}
