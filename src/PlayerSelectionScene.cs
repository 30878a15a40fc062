using System.Collections.Generic;
using EventExtension;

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
