/*
 * Base for upgrades that extend a timed value by seconds read from XML. The seconds are added to
 * the base value, shown with one decimal after a plus sign, and summed on merge.
 */
using UnityEngine;
using System.Xml.Linq;
using Utils;

public abstract class DurationStatUpgradeDescription : StatUpgradeDescription
{
	public float seconds;
	
	public DurationStatUpgradeDescription()
	{
	}
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		seconds = Description.ParseFloatXmlAttribute(element, "seconds", 0);
	}

	public override string GetUpgradeText()
	{
		LocalizationUtils.SetTempReplacementText("amount", seconds.ToString("F1"));
		return "+" + LocalizationUtils.Get("AmountSecondsShort");
	}
	
	public override float ModifyValue(float value)
	{
		// For example, 2.5 seconds turns a base of 10 into 12.5.
		return value + seconds;
	}
	
	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
		Merge(statUpgradeDescription as DurationStatUpgradeDescription);
	}
	
	public void Merge(DurationStatUpgradeDescription durationStatUpgradeDescription)
	{
		seconds += durationStatUpgradeDescription.seconds;
	}
}
