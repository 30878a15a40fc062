/// <summary>
/// Empty energy debug description.
/// </summary>
public class EmptyEnergyDebugDescription : DebugActionDescription
{
	public override void Start()
	{
		// Finds the player's item for the penguin chosen in PlayerSelectionScene; a missing or
		// non-penguin item does nothing.
		var penguin = MainController.instance.localPlayer.FindItem(PlayerSelectionScene.instance.selectedPenguinDescription) as PenguinItem;
		if (penguin != null)
		{
			// Adding minus the current energy brings it to zero.
			penguin.AddEnergy(-penguin.energy, DateTimeManager.instance.Now);
		}
	}
}
