/*
 * Fills a draggable grid with one shop button per in-shop powerup each time the menu is enabled,
 * and destroys those buttons again when it is disabled. While enabled it turns on the penguin
 * selection camera, shows the left and right arrows according to the selection scene, and listens
 * for penguinSelectEvent, switching to the penguin selection menu when it fires. Child buttons get
 * this menu as parentShopPanel, and RefreshSelectedPowerups rebuilds MainGame.preselectedPowerups
 * from whichever buttons are selected.
 */
using Utils;
using UnityEngine;

public class BoosterSelectionMenu : MenuElement
{
	public GameObject powerupShopButton;
	public UIGrid grid;
	public UIDraggablePanel draggablePanel;
	public GameObject rightButton;
	public GameObject leftButton;

	/// <summary>
	/// Set in Start because Unity calls OnEnable before Start; the first OnEnable does nothing and
	/// Start then calls it itself.
	/// </summary>
	private bool started;

	private void Start()
	{
		started = true;

		UIPanel panel = GetComponent<UIPanel>();
		Utils.NGUIUtils.SetUIPanelClippingWidthToScreenWidth(panel);

		OnEnable();
	}

	private void OnEnable()
	{
		if (started)
		{
			PenguinSelectionCamera.instance.SetCameraEnabled(true);

			RefreshEntries();
			RefreshLeftRightButtons();

			// Paired with the removal in OnDisable, so each enable adds one subscription that the
			// next disable takes away.
			PlayerSelectionScene.instance.penguinSelectEvent += OnPenguinSelectEvent;
		}
	}

	private void OnDisable()
	{
		if (PenguinSelectionCamera.instance != null)
		{
			PenguinSelectionCamera.instance.SetCameraEnabled(false);
		}

		if (PlayerSelectionScene.instance != null)
		{
			PlayerSelectionScene.instance.penguinSelectEvent -= OnPenguinSelectEvent;
		}

		// Destroying the buttons here lets the next OnEnable rebuild the list without duplicating
		// entries.
		Utils.GameObjectUtils.DestroyAllChildren(grid.transform);
	}

	private void OnPenguinSelectEvent(PenguinDescription penguinDescription)
	{
		menuBase.Deactivate();
		Menus.instance.penguinSelectionMenu.menuBase.Activate();
	}

	public void RefreshEntries()
	{
		Powerups.PowerupDescription[] inShopPowerupDescriptions = PowerupGenerator.GetInShopPowerupDescriptions();
		for (int i = 0; i < inShopPowerupDescriptions.Length; i++)
		{
			GameObject powerupShopButtonGameObject = Utils.GameObjectUtils.InstantiateGameObject(powerupShopButton, grid.transform);
			PowerupShopButton powerupShopButtonComponent = powerupShopButtonGameObject.GetComponent<PowerupShopButton>();
			powerupShopButtonComponent.parentShopPanel = this;
			powerupShopButtonComponent.SetPowerupDescription(inShopPowerupDescriptions[i]);
		}

		// Repositions the grid and scrolls the panel back to its start after the new buttons are
		// added.
		ResetPosition();
	}

	public void ResetPosition()
	{
		grid.Reposition();
		draggablePanel.ResetPosition();
	}

	public void DeselectAllPowerups()
	{
		PowerupShopButton[] powerupShopButtons = GetComponentsInChildren<PowerupShopButton>();
		foreach (PowerupShopButton powerupShopButton in powerupShopButtons)
		{
			if (powerupShopButton.IsSelected())
			{
				powerupShopButton.Cancel();
			}
		}
	}

	public void RefreshSelectedPowerups()
	{
		// Cleared first so the list holds only currently selected powerups; with none selected it
		// ends up empty.
		MainGame.preselectedPowerups.Clear();

		PowerupShopButton[] powerupShopButtons = GetComponentsInChildren<PowerupShopButton>();
		foreach (PowerupShopButton powerupShopButton in powerupShopButtons)
		{
			if (powerupShopButton.IsSelected())
			{
				MainGame.preselectedPowerups.Add(powerupShopButton.powerupDescription);
			}
		}
	}

	private void RefreshLeftRightButtons()
	{
		rightButton.SetActive(PlayerSelectionScene.instance.HasMorePenguinToTheRight());
		leftButton.SetActive(PlayerSelectionScene.instance.HasMorePenguinToTheLeft());
	}
}
