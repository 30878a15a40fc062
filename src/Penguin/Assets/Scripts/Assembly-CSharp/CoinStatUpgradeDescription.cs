/*
 * Base for upgrades that add a flat coin count read from XML. ModifyValue adds the count, the text
 * shows it as a plus-prefixed localized gold amount, and merging sums the counts.
 */
using UnityEngine;
using System.Xml.Linq;
using Utils;

public abstract class CoinStatUpgradeDescription : StatUpgradeDescription
{
	public int coins;

	public CoinStatUpgradeDescription()
	{
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		coins = Description.ParseIntXmlAttribute(element, "coins", 0);
	}

	public override string GetUpgradeText()
	{
		LocalizationUtils.SetTempReplacementText("amount", coins.ToString());
		
		return "+" + LocalizationUtils.Get("GoldAmount");
	}
	
	public override float ModifyValue(float value)
	{
		// For example, 5 coins turns a base of 10 into 15.
		return value + coins;
	}
	
	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
		Merge(statUpgradeDescription as CoinStatUpgradeDescription);
	}
	
	public void Merge(CoinStatUpgradeDescription coinStatUpgradeDescription)
	{
		coins += coinStatUpgradeDescription.coins;
	}
}
