/*
 * Base for upgrades that scale a stat. The factor is read from XML, shown as text such as "x1.5",
 * applied by multiplication, and summed when two upgrades merge.
 */
using UnityEngine;
using System.Xml.Linq;

public abstract class MultiplierStatUpgradeDescription : StatUpgradeDescription
{
	public float multiplier;

	public MultiplierStatUpgradeDescription()
	{
	}
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		multiplier = Description.ParseFloatXmlAttribute(element, "multiplier", 0);
	}

	public override string GetUpgradeText()
	{
		return "x" + multiplier.ToString("F1");
	}
	
	public override float ModifyValue(float value)
	{
		return value * multiplier;
	}
	
	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
		Merge(statUpgradeDescription as MultiplierStatUpgradeDescription);
	}
	
	public void Merge(MultiplierStatUpgradeDescription multiplierStatUpgradeDescription)
	{
		// Merging adds the factors rather than multiplying them, so x1.5 merged with x0.5 gives
		// x2.0, not x0.75.
		multiplier += multiplierStatUpgradeDescription.multiplier;
	}
}
