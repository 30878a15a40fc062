/*
 * Upgrade that lowers a cost by a percentage read from XML and uses its own discount icon. Its
 * text shows the percentage rounded down in a localized template, and merging adds the percentages
 * together.
 */
using UnityEngine;
using System.Xml.Linq;
using Utils;

public class BoosterCostStatUpgradeDescription : StatUpgradeDescription
{
	public float percentage;

	public BoosterCostStatUpgradeDescription()
	{
	}
	
	public override string iconPrefab
	{
		get { return "Icon/StatUpgradeBoosterDiscount"; }
	}
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		percentage = Description.ParseFloatXmlAttribute(element, "percentage", 0);
	}

	public override string GetUpgradeText()
	{
		// The value is floored and then cast to int, so 12.7 shows as 12.
		LocalizationUtils.SetTempReplacementText("percentage", ((int)Mathf.Floor(percentage)).ToString());
		return LocalizationUtils.Get("PercentageCheaperBoosters");
	}
	
	public override float ModifyValue(float value)
	{
		// For example, 20 percent turns a cost of 50 into 50 - 50 * 0.2 = 40.
		return value - (value * (percentage / 100));
	}
	
	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
		Merge(statUpgradeDescription as BoosterCostStatUpgradeDescription);
	}
	
	public void Merge(BoosterCostStatUpgradeDescription boosterCostStatUpgradeDescription)
	{
		percentage += boosterCostStatUpgradeDescription.percentage;
	}
}
