/*
 * Completes the achievement as soon as the local player gains an item whose description id equals
 * the configured penguinId. Listening starts in RegisterListeners and ends in RemoveListeners,
 * both on the local player's ItemAddedEvent.
 */
namespace Achievements
{
	public class UnlockPenguinAchievement : Achievement
	{
		public UnlockPenguinAchievement(Achievements.Descriptions.AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public Achievements.Descriptions.UnlockPenguinAchievementDescription unlockPenguinAchievementDescription
		{
			get {
				// The as cast yields null if the achievement was built from a different
				// description type.
				return this.description as Achievements.Descriptions.UnlockPenguinAchievementDescription;
			}
		}

		public override void RegisterListeners()
		{
			MainController.instance.localPlayer.ItemAddedEvent += new System.Action<Item.BaseItem, int>(OnItemAddedEvent);
		}

		public override void RemoveListeners()
		{
			// A freshly created delegate still unsubscribes the earlier one, because delegate
			// equality compares target and method.
			MainController.instance.localPlayer.ItemAddedEvent -= new System.Action<Item.BaseItem, int>(OnItemAddedEvent);
		}

		public void OnItemAddedEvent(Item.BaseItem item, int count)
		{
			// Only the item's id is checked; the added count is ignored.
			if (item.description.id == unlockPenguinAchievementDescription.penguinId) {
				ReportComplete();
			}
		}
	}
}
