/*
 * Base class for a single challenge task: subclasses supply current and target values, start and
 * stop their tracking, and save their own fields. The base handles loot creation on Start,
 * completion checks, claiming rewards with a claim event, and saving the claimed flag and loots
 * ahead of the subclass data.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ChallengeTask : Savable
{
	public ChallengeTaskDescription description;
	public Loots loots;
	public bool lootsClaimed;
	/// <summary>
	/// Set on every OnProgress call; nothing in this class clears it.
	/// </summary>
	public bool progressFlag; //Is there new progress waiting to be evaluated.

	public ChallengeTask(ChallengeTaskDescription description)
	{
		this.description = description;
	}

	public void Start()
	{
		// A task that is already completed or claimed neither creates loot nor starts tracking.
		if (IsCompleted()) {
			return;
		}
		// Loot is rolled only once; loot restored from save is kept.
		if (loots == null && description.lootable != null) {
			loots = description.lootable.CreateLoots(new EarnEventSource(EarnEventSourceType.Challenge));
		}
		StartImpl();
	}

	protected virtual void StartImpl()
	{
	}

	public virtual void Stop()
	{
	}

	public abstract int GetCurrentValue();

	public abstract int GetMaxValue();

	public bool IsCompleted()
	{
		// A claimed task counts as completed whatever its values are.
		return lootsClaimed || GetCurrentValue() >= GetMaxValue();
	}

	public string GetProgressText()
	{
		var maxValue = GetMaxValue();
		// The shown value is capped at the maximum; for example, 7 of 5 displays as "5/5".
		var value = Mathf.Min(GetCurrentValue(), maxValue);
		return value + "/" + maxValue;
	}

	public bool CanClaimLoots()
	{
		// Requires loot to exist, the target to be reached, and no earlier claim.
		return loots != null && IsCompleted() && !lootsClaimed;
	}

	public void ClaimLoots(LocalPlayer player, ChallengeItem challengeItem)
	{
		// A second claim does nothing, so loot is added only once.
		if (lootsClaimed) {
			return;
		}
		if (loots != null) {
			loots.AddToPlayer(player);
		}
		OnLootsClaimed(challengeItem);
	}

	/// <summary>
	/// Returns null when the task is already claimed or has no loot; otherwise it expands each
	/// reward into rewardlet rewards, records them in the player's lootRewards set, and marks the
	/// task claimed.
	/// </summary>
	public List<LootReward> CreateRewardletLootRewards(LocalPlayer player, ChallengeItem challengeItem)
	{
		List<LootReward> newRewards = null;
		if (lootsClaimed) {
			return newRewards;
		}
		if (loots != null) {
			newRewards = new List<LootReward>();
			foreach (LootReward reward in loots.rewards) {
				var rewardletRewards = reward.CreateRewardletLootRewards();
				newRewards.AddRange(rewardletRewards);
				MainController.instance.localPlayer.lootRewards.UnionWith(rewardletRewards);
			}
			// After the rewards are expanded, loots.rewards is null, so they cannot be expanded a
			// second time.
			loots.rewards = null;
		}
		OnLootsClaimed(challengeItem);
		return newRewards;
	}

	private void OnLootsClaimed(ChallengeItem parentChallengeItem)
	{
		lootsClaimed = true;
		GameEventManager.instance.NotifyChallengeTaskCompletedAndClaimed(this, parentChallengeItem);
	}

	/// <summary>
	/// Subclasses call this when progress is made; reaching the target stops tracking at once.
	/// </summary>
	protected void OnProgress()
	{
		progressFlag = true;
		if (IsCompleted()) {
			Stop();
		}
	}

	/// <summary>
	/// Writes a placeholder header, the claimed flag, and a presence flag followed by the loot
	/// data, then the subclass fields; ReadSaveData must read them back in this same order.
	/// </summary>
	public void WriteSaveData(System.IO.BinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);
		writer.Write(lootsClaimed);
		if (loots != null) {
			writer.Write(true);
			loots.WriteSaveData(writer);
		} else {
			writer.Write(false);
		}
		WriteSaveDataImpl(writer);
	}

	public void ReadSaveData(System.IO.BinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);
		lootsClaimed = reader.ReadBoolean();
		var hasLoots = reader.ReadBoolean();
		if (hasLoots) {
			loots = new Loots();
			loots.ReadSaveData(reader);
		}
		ReadSaveDataImpl(reader);
	}

	protected abstract void WriteSaveDataImpl(System.IO.BinaryWriter writer);

	protected abstract void ReadSaveDataImpl(System.IO.BinaryReader reader);
}
