/*
 * Static data for one penguin item, parsed from XML. It holds prefab and icon names, shop
 * visibility, the energy cap and refill cost, Facebook Open Graph data, and a
 * PenguinLevelsDescription built from the same element's level children. It also works out yearly
 * shop windows for time-limited penguins, applies clothing visibility to a penguin object, and
 * creates a PenguinItem as the runtime item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Item;

public class PenguinDescription : ItemDescription
{
	public string selectionPenguinName;
	public string ingamePenguinName;
	public string iconName;
	public bool hideInShop;
	public int maxEnergy;
	public CostGroupDescription buyEnergyCost;
	public FacebookOpenGraphDescription facebookOpenGraphDescription;
	
	protected int shopAvailableMonth;
	protected int shopAvailableDay;
	/// <summary>
	/// A positive duration marks the penguin as time-limited, as IsTimeLimited checks.
	/// </summary>
	protected int shopAvailableDurationDays;
	public string unlockFeedMessage;
	public string unlockFeedCaption;
	public string unlockFeedLinkText;
	public string unlockFeedLinkUrl;
	public string unlockFeedImageLinkUrl;
	public PenguinLevelsDescription levels;
	
	public PenguinDescription()
	{
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		selectionPenguinName = Description.ParseStringXmlAttribute(element, "selectionPenguinPrefab", null);
		ingamePenguinName = Description.ParseStringXmlAttribute(element, "ingamePenguinPrefab", null);
		iconName = Description.ParseStringXmlAttribute(element, "iconName", null);
		hideInShop = Description.ParseBoolXmlAttribute(element, "hideInShop", false);
		maxEnergy = Description.ParseIntXmlAttribute(element, "maxEnergy", 0);
		buyEnergyCost = Description.ParseCostGroupFromChildXmlElement(element, "buyEnergyCost");
		
		levels = new PenguinLevelsDescription();
		levels.InitializeFromXml(element);
		
		facebookOpenGraphDescription = Description.ParseFacebookOpenGraphDescriptionFromChildXmlElement(element, "facebookOpenGraph");
	}
	
	public DateTime GetShopAvailableDate(DateTime now)
	{
		return GetShopAvailableDateFromExpireDate(GetShopExpireDate(now));
	}
	
	public DateTime GetShopAvailableDateFromExpireDate(DateTime expireDate)
	{
		// Subtracting the duration from the expiry gives back the start day of the same window.
		return expireDate.AddDays(-shopAvailableDurationDays);
	}
	
	public DateTime GetShopExpireDate(DateTime now)
	{
		// The window ends the given number of days after this year's configured start day. Once
		// now reaches that end, the expiry moves one year later, so the method returns the end of
		// the current or next window.
		DateTime expireDate = new DateTime(now.Year, shopAvailableMonth, shopAvailableDay).AddDays(shopAvailableDurationDays);
		if (now >= expireDate)
		{
			expireDate = expireDate.AddYears(1);
		}
		return expireDate;
	}
	
	public void SetupPenguinParts(GameObject penguin)
	{
		PenguinParts.HideAllExtraParts(penguin);
		
		var clothingDescriptions = ClothingItemDatabase.GetClothingItemDescriptionsForPenguin(id);
		var usedClothingDescriptions = new List<ClothingItemDescription>();
		
		// Unused clothing parts are hidden first and used ones shown afterwards, so a part shared
		// by an unused and a used item ends up visible.
		foreach (ClothingItemDescription clothing in clothingDescriptions)
		{
			if (MainController.instance.localPlayer.IsItemUsed(clothing))
			{
				usedClothingDescriptions.Add(clothing);
			}
			else
			{
				PenguinParts.SetPartsVisible(penguin, clothing.partNames, false);
			}
		}
		
		foreach (ClothingItemDescription clothing in usedClothingDescriptions)
		{
			PenguinParts.SetPartsVisible(penguin, clothing.partNames, true);
		}
	}
	
	public bool AvailableInShop()
	{
		if (IsTimeLimited())
		{
			DateTime now = DateTime.Now;
			DateTime expireDate = GetShopExpireDate(now);
			// A time-limited penguin is in the shop only from the window start up to, but not
			// including, the expiry; penguins that are not time-limited return true.
			if (now >= expireDate || now < GetShopAvailableDateFromExpireDate(expireDate))
			{
				return false;
			}
		}
		
		return true;
	}
	
	public bool IsTimeLimited()
	{
		return shopAvailableDurationDays > 0;
	}
	
	public override BaseItem CreateItem()
	{
		return new PenguinItem(this);
	}
}
