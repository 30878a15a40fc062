/*
 * Static data for a support character, parsed from XML: prefab names, a rarity flag, Facebook Open
 * Graph data and a levels description. A stackable component added in the constructor gets its
 * maximum count set to the number of levels, and the runtime item reads its stack count as its
 * level. CreateIcon instantiates the icon prefab under the given parent.
 */
using UnityEngine;
using System.Xml.Linq;
using Item;

public class SupportCharacterDescription : ItemDescription
{
	public string selectionPrefab;
	public string ingamePrefab;
	public string iconPrefab;
	public bool rare;
	public PenguinLevelsDescription levels;
	public FacebookOpenGraphDescription facebookOpenGraphDescription;
	private Requirements.Requirement _unlockRequirement = null;
	
	public SupportCharacterDescription()
	{
		AddItemComponentDescription<StackableDescription>(1);
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		selectionPrefab = Description.ParseStringXmlAttribute(element, "selectionPrefab", null);
		ingamePrefab = Description.ParseStringXmlAttribute(element, "ingamePrefab", null);
		iconPrefab = Description.ParseStringXmlAttribute(element, "iconPrefab", null);
		rare = Description.ParseBoolXmlAttribute(element, "rare", false);
		
		levels = new PenguinLevelsDescription();
		levels.InitializeFromXml(element);
		
		StackableDescription stackable = GetItemComponentDescription<StackableDescription>();
		// This must run after the levels are parsed so the stack limit equals the level count; for
		// example, 4 level elements allow a count of 4.
		stackable.maxCount = levels.maxLevel;
		
		facebookOpenGraphDescription = Description.ParseFacebookOpenGraphDescriptionFromChildXmlElement(element, "facebookOpenGraph");
	}
	
	public int maxLevel
	{
		get { return levels.maxLevel; }
	}

	public override BaseItem CreateItem()
	{
		return new SupportCharacter(this);
	}
	
	public override GameObject CreateIcon(Transform attachToParent)
	{
		return Utils.GameObjectUtils.InstantiateGameObject(iconPrefab, attachToParent);
	}
}
