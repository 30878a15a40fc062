using UnityEngine;

/// <summary>
/// Percentage upgrade; only its display name differs from the base.
/// </summary>
public class GoldStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public GoldStatUpgradeDescription()
	{
	}
	
	public override string name
	{
		get { return "Gold"; }
	}
}
