/*
 * Runtime state of an owned penguin: a level index and an energy counter capped by the
 * description's maximum. Energy regenerates one point per 600 seconds from a start time, where
 * DateTime.MinValue means regeneration is stopped. UpdateEnergy must be called with the current
 * time to turn elapsed time into energy. Level changes fire LevelChangedEvent, energy changes
 * notify the game event manager when it exists, and saves store level, energy and start time in a
 * fixed order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using EventExtension;
using Item;

public class PenguinItem : BaseItem
{
	private int _energy;
	private int _levelIndex;
	private DateTime energyRegenStartTime;
	
	public event Action<PenguinItem> LevelChangedEvent;
	
	public PenguinDescription penguinDescription
	{
		get { return description as PenguinDescription; }
	}
	
	public T GetLatestStatUpgradeDescription<T>() where T : StatUpgradeDescription
	{
		return penguinDescription.levels.GetLatestStatUpgradeDescriptionAtLevel<T>(levelIndex);
	}
	
	public PenguinLevelDescription GetCurrentLevelDescription()
	{
		return penguinDescription.levels.levels[levelIndex];
	}
	
	public PenguinLevelDescription GetNextLevelDescription()
	{
		// Returns null at the last level; for example, with 3 levels, index 2 has no next level.
		if (levelIndex < penguinDescription.levels.levels.Count - 1)
		{
			return penguinDescription.levels.levels[levelIndex + 1];
		}
		
		return null;
	}
	
	public bool TryToLevelUp()
	{
		PenguinLevelDescription nextLevelDescription = GetNextLevelDescription();
		
		if (nextLevelDescription.cost.TryDeductFromPlayer(MainController.instance.localPlayer, new SpendEventSource(SpendEventSourceType.PenguinUpgrade)))
		{
			++levelIndex;
			GameEventManager.instance.NotifyPenguinLevelledUp(this);
			return true;
		}
		
		return false;
	}
	
	public int levelIndex
    {
        get
        {
			return _levelIndex;
		}
		
        set
        {
            // Setting the same index fires nothing, and loading writes the backing field directly,
            // so it fires no event either.
            if (_levelIndex != value)
            {
				_levelIndex = value;
				LevelChangedEvent.Fire<PenguinItem>(this);
            }
        }
    }
	
	public PenguinItem(PenguinDescription description) : base(description)
	{
		energy = description.maxEnergy;
	}
	
	public List<StatUpgradeDescription> GetAllLatestStatUpgradeDescriptions()
	{
		return penguinDescription.levels.GetAllLatestStatUpgradeDescriptionsAtLevel(levelIndex);
	}
	
	public float GetUpgradedValue<T>(float value) where T : StatUpgradeDescription
	{
		return penguinDescription.levels.GetUpgradedValueAtLevel<T>(value, levelIndex);
	}
	
	public int energy
    {
        get
        {
            return _energy;
		}
		
        private set
        {
            // Values are clamped to 0..maxEnergy, so 7 + 5 with a cap of 10 stores 10.
            int newEnergy = Mathf.Clamp(value, 0, penguinDescription.maxEnergy);
            if (_energy != newEnergy)
            {
                _energy = newEnergy;
                
                if (GameEventManager.instance != null)
                {
                	GameEventManager.instance.NotifyPenguinEnergyChanged(this);
                }
            }
        }
    }
	
	public void AddEnergy(int energyToAdd, DateTime now)
	{
		energy += energyToAdd;
		
		// The added energy is applied first, then UpdateEnergy starts or stops the regeneration
		// clock to match the new amount.
		UpdateEnergy(now);
	}
	
	public void UpdateEnergy(DateTime now)
	{
		if (energy < penguinDescription.maxEnergy)
		{
			if (IsEnergyRegenerating())
			{
				TimeSpan regenTimeSpan = now - energyRegenStartTime;
				double totalSecondsRegen = regenTimeSpan.TotalSeconds;
				if (totalSecondsRegen > 0)
				{
					// Only whole 600-second steps become energy; for example, 1500 seconds gives 2
					// points with 300 seconds left over.
					int energyToGive = (int)(totalSecondsRegen / 600.0f);
					if (energyToGive > 0)
					{
						energy += energyToGive;
						
						// When the cap is reached, the start time is left as is, and the next
						// UpdateEnergy call finds energy full and stops regeneration.
						if (energy < penguinDescription.maxEnergy)
						{
							float remainingSeconds = (float)(totalSecondsRegen - (energyToGive * 600.0f));
							// Moving the start back by the leftover seconds carries partial
							// progress into the next point; 300 left puts the start 300 seconds
							// before now.
							energyRegenStartTime = now.AddSeconds(-remainingSeconds);
						}
					}
				}
			}
			else
			{
				StartRegeneratingEnergy(now);
			}
		}
		else 
		{
			StopRegeneratingEnergy();
		}
	}
	
	public float GetSecondsUntilFullRegeneration(DateTime now)
	{	
		if (IsEnergyRegenerating() && energy < penguinDescription.maxEnergy)
		{
			int energyToRegen =  penguinDescription.maxEnergy - energy;
			float secondsToRegen = energyToRegen * 600.0f;
			DateTime fullRegenTime = energyRegenStartTime.AddSeconds(secondsToRegen);
			// Missing points times 600, counted from the regeneration start. For example, 3
			// missing points with a start 200 seconds ago gives 1800 - 200 = 1600.
			return (float)(fullRegenTime - now).TotalSeconds;
		}
		
		return 0.0f;
	}
	
	public void StartRegeneratingEnergy(DateTime now)
	{
		energyRegenStartTime = now;
	}
	
	public void StopRegeneratingEnergy()
	{
		energyRegenStartTime = DateTime.MinValue;
	}
	
	public bool IsEnergyRegenerating()
	{
		return energyRegenStartTime > DateTime.MinValue;
	}
	
	public bool TryToBuyEnergy(LocalPlayer localPlayer)
	{
		if (penguinDescription.buyEnergyCost.TryDeductFromPlayer(localPlayer, new SpendEventSource(SpendEventSourceType.BuyEnergy)))
		{
			RestoreFullEnergy();
            GameEventManager.instance.NotifyPurchasedEnergyRefill(this);
			return true;
		}
		
		return false;
	}
	
	public void ConvertFriendEnergy(LocalPlayer localPlayer)
	{
		energy += localPlayer.friendEnergy;
		// Friend energy is added and the player's pool is set to zero, even when the cap discards
		// part of it.
		energy = Mathf.Min(energy, penguinDescription.maxEnergy);
		localPlayer.friendEnergy = 0;
	}
	
	public void RestoreFullEnergy()
	{
		energy = penguinDescription.maxEnergy;
		StopRegeneratingEnergy();
	}
	
	public float GetTimeToNextEnergyRegen(DateTime now)
	{
		if (IsEnergyRegenerating())
		{
			TimeSpan span = energyRegenStartTime.AddSeconds(600.0f) - now;
			double totalSeconds = span.TotalSeconds;
			if (totalSeconds < 0)
			{
				return 0;
			}
			else
			{
				return (float)totalSeconds;
			}
		}
			
		// Returns float.MaxValue when not regenerating; a point that is already due gives 0 until
		// UpdateEnergy applies it.
		return float.MaxValue;
	}

	protected override void ReadSaveDataImpl(BinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);
		
		// Backing fields are set directly so no events fire while loading, and the read order must
		// match WriteSaveDataImpl.
		_levelIndex = reader.ReadInt32();
		_energy = reader.ReadInt32();
		energyRegenStartTime = Utils.BinarySaveUtils.ReadDateTime(reader);
	}

	protected override void WriteSaveDataImpl(BinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);
		
		writer.Write(levelIndex);
		writer.Write(energy);
		Utils.BinarySaveUtils.WriteDateTime(energyRegenStartTime, writer);
	}
}
