/*
 * Describes one penguin level parsed from XML: its cost group and the stat upgrades under the
 * "upgrades" child. Each upgrade is built by mapping the child element's name to an upgrade type
 * and then parsing that element.
 */
using UnityEngine;

using System.Collections.Generic;

using System.Xml.Linq;

public class PenguinLevelDescription : Description
{
	public CostGroupDescription cost;
	public List<StatUpgradeDescription> statUpgrades;

	public int level
	{
		// The level is the description id minus one, so id 1 gives level 0.
		get { return id - 1; }
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		cost = Description.ParseCostGroupFromChildXmlElement(element, "cost");
		
		statUpgrades = new List<StatUpgradeDescription>();
		
		XElement upgradesElement = element.Element("upgrades");
		foreach (XElement itemElement in upgradesElement.Elements())
		{
			StatUpgradeDescription statUpgradeDescription = StatUpgradeXmlToTypeMappings.CreateStatUpgradeDescriptionFromXmlName(itemElement.Name.ToString());
			
			statUpgradeDescription.InitializeFromXml(itemElement);
			statUpgrades.Add(statUpgradeDescription);
		}
	}
	
	/// <summary>
	/// Returns the first upgrade of type T in XML order, or null when the level has none.
	/// </summary>
	public T GetStatUpgradeDescription<T>() where T : StatUpgradeDescription
	{
		foreach (StatUpgradeDescription statUpgradeDescription in statUpgrades)
		{
			if (statUpgradeDescription is T)
			{
				return statUpgradeDescription as T;
			}
		}
		
		return null;
	}
}
