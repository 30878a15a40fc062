/*
 * Upgrade named "IceBlock Taps" that holds a tap count read from XML. ModifyValue returns that
 * count in place of the incoming value, and the text is the bare number.
 */
using UnityEngine;
using System.Xml.Linq;
using Utils;

public class IceBlockTapsStatUpgradeDescription : StatUpgradeDescription
{
	public int taps;
	
	public IceBlockTapsStatUpgradeDescription()
	{
	}
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		taps = Description.ParseIntXmlAttribute(element, "taps", 0);
	}
	
	public override string 	name
	{
		get { return "IceBlock Taps"; }
	}

	public override string GetUpgradeText()
	{	
		return taps.ToString();
	}
	
	public override float ModifyValue(float value)
	{
		return taps;
	}
	
	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
		Merge(statUpgradeDescription as IceBlockTapsStatUpgradeDescription);
	}
	
	public void Merge(IceBlockTapsStatUpgradeDescription iceBlockTapsStatUpgradeDescription)
	{
		// Merging keeps the smaller count, so 5 merged with 3 leaves 3.
		if (iceBlockTapsStatUpgradeDescription.taps < taps)
		{
			taps = iceBlockTapsStatUpgradeDescription.taps;
		}
	}
}
