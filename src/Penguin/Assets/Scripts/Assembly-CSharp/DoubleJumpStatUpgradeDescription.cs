using UnityEngine;
using Utils;

/// <summary>
/// Flag-style upgrade: it reads no XML values and has no upgrade text, and ModifyValue always gives
/// 1 whatever the input.
/// </summary>
public class DoubleJumpStatUpgradeDescription : StatUpgradeDescription
{	
	public DoubleJumpStatUpgradeDescription()
	{
	}
	
	public override string name
	{
		get { return "Double Jump"; }
	}

	public override string GetUpgradeText()
	{
		return null;
	}
	
	public override float ModifyValue(float value)
	{
		return 1; // This upgrade basically just replaces the value
	}
	
	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
		// There's no possible merge for this, so just ignoring statUpgradeDescription.
	}
}
