/*
 * Upgrade named "Free Life" that holds a distance read from XML. ModifyValue returns that distance
 * in place of the incoming value, and the text shows it after a "<" sign.
 */
using UnityEngine;
using System.Xml.Linq;
using Utils;

public class FreeLifeStatUpgradeDescription : StatUpgradeDescription
{
	public int distance;
	
	public FreeLifeStatUpgradeDescription()
	{
	}
	
	public override string name
	{
		get { return "Free Life"; }
	}
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		distance = Description.ParseIntXmlAttribute(element, "distance", 0);
	}

	public override string GetUpgradeText()
	{
		LocalizationUtils.SetTempReplacementText("amount", distance.ToString());
		
		return "<" + LocalizationUtils.Get("DistanceAmount");
	}
	
	public override float ModifyValue(float value)
	{
		return distance;
	}
	
	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
		Merge(statUpgradeDescription as FreeLifeStatUpgradeDescription);
	}
	
	public void Merge(FreeLifeStatUpgradeDescription freeLifeStatUpgradeDescription)
	{
		// Merging keeps the larger distance, so 300 merged with 500 leaves 500.
		if (freeLifeStatUpgradeDescription.distance > distance)
		{
			distance = freeLifeStatUpgradeDescription.distance;
		}
	}
}
