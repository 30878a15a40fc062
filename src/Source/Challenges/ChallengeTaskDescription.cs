/*
 * Base class for task descriptions that read an icon prefab path, loot and Open Graph settings
 * from XML. It creates the task's icon under a parent transform, and subclasses create the
 * matching task.
 */
using System.Xml.Linq;
using UnityEngine;
using Requirements;

public abstract class ChallengeTaskDescription : Description
{
	public string iconPrefab;
	public Requirements.RequirementGroup requirements;
	public Lootable lootable;
	public FacebookOpenGraphDescription facebookOpenGraphDescription;

	public ChallengeTaskDescription()
	{
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		iconPrefab = ParseStringXmlAttribute(element, "iconPrefab", null);
		lootable = Lootable.ParseXml(element, "loot");
		facebookOpenGraphDescription = ParseFacebookOpenGraphDescriptionFromChildXmlElement(element, "facebookOpenGraph");
	}

	public UnityEngine.GameObject CreateIcon(Transform attachToParent)
	{
		// With no iconPrefab attribute, no icon is made and null is returned.
		if (iconPrefab != null) {
			return Utils.GameObjectUtils.InstantiateGameObject(iconPrefab, attachToParent);
		}
		return null;
	}

	public abstract ChallengeTask CreateChallengeTask();
}
