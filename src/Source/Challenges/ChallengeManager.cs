/*
 * Singleton that owns one ChallengeItem per challenge description. In Awake it reuses items the
 * local player already has and creates and adds any that are missing. In Start it brings every
 * session up to the current time and then starts all tasks; in OnDestroy it stops them. Callers
 * look up items by description id and can find the first open task of a given type.
 */
using System.Collections.Generic;
using Utils;
using Achievements;

public class ChallengeManager : Utils.SingletonBehaviour
{
	public List<ChallengeItem> challengeItems = new List<ChallengeItem>();
	private ChallengeItem _dailyChallengeItem;
	private ChallengeItem _weeklyChallengeItem;
	private List<ChallengeDescription> _challengeDescriptions;

	public ChallengeManager()
	{
	}

	public List<ChallengeDescription> challengeDescriptions {
		get {
			if (_challengeDescriptions == null) {
				// Loaded once from the description database and cached for later calls.
				_challengeDescriptions = DescriptionDatabase.FindDescriptions<ChallengeDescription>();
			}
			return _challengeDescriptions;
		}
	}

	public ChallengeItem dailyChallengeItem { 
		get {
			if (_dailyChallengeItem == null) {
				// Cached after the first successful lookup; if no item has this id, it stays null
				// and is searched again on the next access.
				_dailyChallengeItem = FindChallengeItem(120014);
			}
			return _dailyChallengeItem;
		}
	}

	public ChallengeItem weeklyChallengeItem { 
		get {
			if (_weeklyChallengeItem == null) {
				_weeklyChallengeItem = FindChallengeItem(120015);
			}
			return _weeklyChallengeItem;
		}
	}

	private void Awake()
	{
		RegisterInstance();
		foreach (ChallengeDescription challengeDescription in challengeDescriptions) {
			// Reusing the player's existing item keeps saved sessions and task progress.
			var item = MainController.instance.localPlayer.FindItem(challengeDescription) as ChallengeItem;
			if (item == null) {
				item = challengeDescription.CreateChallengeItem();
				MainController.instance.localPlayer.AddItem(item);
			}
			challengeItems.Add(item);
		}
	}

	private void Start()
	{
		// Sessions are updated before tasks start, so the tasks that start belong to the current
		// session.
		UpdateChallengeItems();
		foreach (ChallengeItem challengeItem in challengeItems) {
			challengeItem.StartTasks();
		}
	}

	public static ChallengeManager instance {
		get {
			return Utils.SingletonBehaviour.GetInstance<ChallengeManager>();
		}
	}

	public ChallengeItem FindChallengeItem(int descriptionId)
	{
		foreach (ChallengeItem challengeItem in challengeItems) {
			if (challengeItem.description.id == descriptionId) {
				return challengeItem;
			}
		}
		return null;
	}

	public void UpdateChallengeItems()
	{
		foreach (ChallengeItem challengeItem in challengeItems) {
			// Every item is checked against the same clock source, and expired sessions are
			// replaced here.
			challengeItem.Update(DateTimeManager.instance.Now);
		}
	}

	/// <summary>
	/// Returns the first task of type T that is not completed, scanning only items with an active
	/// session in list order; returns null if none is found.
	/// </summary>
	public T FindActiveChallengeTaskWithType<T>() where T : ChallengeTask
	{
		foreach (ChallengeItem challengeItem in challengeItems) {
			if (challengeItem.IsSessionActive()) {
				foreach (ChallengeTask challengeTask in challengeItem.tasks) {
					var result = challengeTask as T;
					if (result != null) {
						if (!result.IsCompleted()) {
							return result;
						}
					}
				}
			}
		}
		return default(T);
	}

	private void OnDestroy()
	{
		// Tasks are stopped before the instance is unregistered.
		foreach (ChallengeItem challengeItem in challengeItems) {
			challengeItem.StopTasks();
		}
		RemoveInstance();
	}
}
