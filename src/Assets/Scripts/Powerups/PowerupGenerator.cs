using System.Collections.Generic;
using Utils;

public static class PowerupGenerator
{
	public static Powerups.PowerupDescription GenerateNextIngamePowerupDescription()
	{
		List<Powerups.PowerupDescription> powerupDescriptions = DescriptionDatabase.FindDescriptions<Powerups.PowerupDescription>();
		float[] weights = new float[powerupDescriptions.Count];
		for (int i = 0; i < weights.Length; i++)
		{
			weights[i] = powerupDescriptions[i].ingameWeight;
		}

		int index = RandomUtils.PickRandomWeightedFloats(weights);
		if (index < 0)
		{
			return null;
		}
		return powerupDescriptions[index];
	}

	public static Powerups.PowerupDescription[] GetInShopPowerupDescriptions()
	{
		return DescriptionDatabase.FindDescriptions<Powerups.PowerupDescription>(delegate(Powerups.PowerupDescription powerupDescription)
		{
			return powerupDescription.HasItemComponentDescription<Powerups.ShopComponentDescription>();
		}).ToArray();
	}
}
