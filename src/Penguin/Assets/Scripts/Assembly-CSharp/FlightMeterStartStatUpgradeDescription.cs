/*
 * Upgrade whose value is a fraction derived from a percentage read from XML, using the flight
 * icon. Its text shows the percentage rounded down in a localized template, and merging sums the
 * percentages.
 */
using UnityEngine;
using System.Xml.Linq;
using Utils;

public class FlightMeterStartStatUpgradeDescription : StatUpgradeDescription
{
	public float percentage;

	public FlightMeterStartStatUpgradeDescription()
	{
	}
	
	public override string iconPrefab
	{
		get { return "Icon/StatUpgradeFlight"; }
	}
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		percentage = Description.ParseFloatXmlAttribute(element, "percentage", 0);
	}

	public override string GetUpgradeText()
	{
		LocalizationUtils.SetTempReplacementText("percentage", ((int)Mathf.Floor(percentage)).ToString());
		
		return LocalizationUtils.Get("FlightMeterStartsAtPercentage");
	}
	
	public override float ModifyValue(float value)
	{
		// The incoming value is ignored: 40 percent returns 0.4, and 150 percent is capped at 1.0,
		// so merged totals above 100 still yield a full fraction.
		return Mathf.Min(percentage/100.0f, 1.0f);
	}
	
	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
		Merge(statUpgradeDescription as FlightMeterStartStatUpgradeDescription);
	}
	
	public void Merge(FlightMeterStartStatUpgradeDescription flightMeterStartStatUpgradeDescription)
	{
		percentage += flightMeterStartStatUpgradeDescription.percentage;
	}
}
