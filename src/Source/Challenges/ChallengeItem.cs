/*
 * Player state for one challenge: the active time window, when the session started, and the tasks
 * picked for it. Update, driven by ChallengeManager, opens a session when none is active and
 * replaces the tasks once it expires. StartTasks and StopTasks switch tasks on and off, and tasks
 * created while started begin at once. The state is saved as binary after a placeholder header,
 * with each task written after its description.
 */
using System.Collections.Generic;
using Utils;

public class ChallengeItem : Item.BaseItem
{
	public QuestTimeDescription activeTimeDescription;
	public System.DateTime startTime;
	public List<ChallengeTask> tasks = new List<ChallengeTask>();
	/// <summary>
	/// Records whether StartTasks is in effect, so tasks from a later session are started too.
	/// </summary>
	private bool tasksStarted;

	public ChallengeItem(ChallengeDescription challengeDescription)
		: base(challengeDescription)
	{
	}

	public ChallengeDescription challengeDescription {
		get {
			return description as ChallengeDescription;
		}
	}

	private void StartNewSession(System.DateTime now)
	{
		activeTimeDescription = challengeDescription.timeGroup.GetActiveQuestTime(now);
		// If no quest time is active now, the old state and tasks stay as they are, and the next
		// Update tries again.
		if (activeTimeDescription != null) {
			RemoveTasks();
			// The start comes from the time window, not from now, so a session opened late still
			// expires when its window ends.
			startTime = activeTimeDescription.GetStartDateTime(now);
			List<ChallengeTaskDescription> newDescriptions = challengeDescription.PickChallengeTasks(now);
			foreach (ChallengeTaskDescription taskDescription in newDescriptions) {
				tasks.Add(taskDescription.CreateChallengeTask());
			}
			if (tasksStarted) {
				foreach (ChallengeTask task in tasks) {
					task.Start();
				}
			}
		}
	}

	public void Update(System.DateTime now)
	{
		if (IsSessionActive()) {
			if (IsSessionExpired(now)) {
				// Stops and clears the expired session's tasks before new ones are picked.
				RemoveTasks();
				StartNewSession(now);
			}
		} else {
			StartNewSession(now);
		}
	}

	public bool IsSessionActive()
	{
		return activeTimeDescription != null;
	}

	/// <summary>
	/// Requires an active session; activeTimeDescription must be non-null here.
	/// </summary>
	public bool IsSessionExpired(System.DateTime now)
	{
		return activeTimeDescription.HasExpired(startTime, now);
	}

	/// <summary>
	/// Returns seconds left and never goes negative: with an expiry 30 s away this returns 30, and
	/// once past it, 0.
	/// </summary>
	public float GetTimeToExpire(System.DateTime now)
	{
		var expireTime = activeTimeDescription.GetExpireTime(startTime);
		if (expireTime > now) {
			return (float)(expireTime - now).TotalSeconds;
		}
		return 0;
	}

	public void StartTasks()
	{
		if (!tasksStarted) {
			tasksStarted = true;
			foreach (ChallengeTask task in tasks) {
				task.Start();
			}
		}
	}

	public void StopTasks()
	{
		if (tasksStarted) {
			tasksStarted = false;
			foreach (ChallengeTask task in tasks) {
				task.Stop();
			}
		}
	}

	/// <summary>
	/// Tasks are stopped before they are dropped, so none is left running after removal.
	/// </summary>
	private void RemoveTasks()
	{
		foreach (ChallengeTask task in tasks) {
			task.Stop();
		}
		tasks.Clear();
	}

	protected override void WriteSaveDataImpl(System.IO.BinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);
		var isSessionActive = IsSessionActive();
		writer.Write(isSessionActive);
		if (isSessionActive) {
			// The start time is written only for an active session; the reader relies on this flag
			// to read it back.
			Utils.BinarySaveUtils.WriteDateTime(startTime, writer);
		}
		writer.Write(tasks.Count);
		foreach (ChallengeTask task in tasks) {
			Utils.BinarySaveUtils.WriteDescription(task.description, writer);
			task.WriteSaveData(writer);
		}
	}

	protected override void ReadSaveDataImpl(System.IO.BinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);
		bool isSessionActive = reader.ReadBoolean();
		if (isSessionActive) {
			startTime = Utils.BinarySaveUtils.ReadDateTime(reader);
			// The time window is not saved; it is looked up again from the saved start time.
			activeTimeDescription = challengeDescription.timeGroup.GetActiveQuestTime(startTime);
		}
		int taskCount = reader.ReadInt32();
		for (int i = 0; i < taskCount; ++i) {
			// Each task is rebuilt from its saved description, and then its own fields are
			// restored in the same order they were written.
			ChallengeTaskDescription taskDescription = Utils.BinarySaveUtils.ReadDescription(reader) as ChallengeTaskDescription;
			ChallengeTask task = taskDescription.CreateChallengeTask();
			task.ReadSaveData(reader);
			tasks.Add(task);
		}
	}
}
