/*
 * Base for upgrades that raise a stat by a percentage read from XML. The value is scaled by 1 plus
 * percentage/100, shown through a localized template filled with the amount, and merged by adding
 * percentages.
 */
using UnityEngine;
using System.Xml.Linq;
using Utils;

public class PercentageStatUpgradeDescription : StatUpgradeDescription
{
	public float percentage;

	public PercentageStatUpgradeDescription()
	{
	}
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		percentage = Description.ParseFloatXmlAttribute(element, "percentage", 0);
	}

	public override string GetUpgradeText()
	{
		LocalizationUtils.SetTempReplacementText("amount", percentage.ToString("F1"));
		return LocalizationUtils.Get("PlusPercentageAmount");
	}
	
	public override float ModifyValue(float value)
	{
		// For example, 25 percent turns 8 into 8 + 8 * 0.25 = 10.
		return value + (value * (percentage / 100));
	}
	
	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
		Merge(statUpgradeDescription as PercentageStatUpgradeDescription);
	}
	
	public void Merge(PercentageStatUpgradeDescription percentageStatUpgradeDescription)
	{
		percentage += percentageStatUpgradeDescription.percentage;
	}
}
