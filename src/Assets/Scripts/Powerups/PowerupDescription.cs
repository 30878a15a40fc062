using System.Xml.Linq;
using UnityEngine;
using Utils;

namespace Powerups
{
	public class PowerupDescription : ItemDescription
	{
		public string iconPrefab;
		public float duration;
		public float ingameWeight;
		public bool permanent;

		public PowerupDescription()
		{
			AddItemComponentDescription<StackableDescription>(1);
		}

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			iconPrefab = ParseStringXmlAttribute(element, "iconPrefab");
			duration = ParseFloatXmlAttribute(element, "duration");
			ingameWeight = ParseFloatXmlAttribute(element, "ingameWeight");
			permanent = ParseBoolXmlAttribute(element, "permanent");
		}

		public override GameObject CreateIcon(Transform attachToParent)
		{
			return GameObjectUtils.InstantiateGameObject(iconPrefab, attachToParent);
		}

		public virtual bool IsPermanent()
		{
			return permanent;
		}

		public virtual float GetDuration()
		{
			return duration;
		}

		public virtual bool TryToApplyPowerup(MonsterController playerController)
		{
			return false;
		}

		public virtual ActivePowerup CreateActivePowerup(MonsterController playerController)
		{
			return AddActivePowerup<ActivePowerup>(playerController);
		}

		protected T AddActivePowerup<T>(MonsterController playerController) where T : ActivePowerup
		{
			T activePowerup = null;
			foreach (ActivePowerup candidate in playerController.GetComponents<ActivePowerup>())
			{
				if (candidate.GetType() == typeof(T))
				{
					activePowerup = candidate as T;
				}
			}
			if (activePowerup == null)
			{
				activePowerup = playerController.gameObject.AddComponent<T>();
			}
			activePowerup.Activate(this);
			return activePowerup;
		}
	}

	public class ShopComponentDescription : ItemComponentDescription
	{
		public override Item.ItemComponent CreateComponent()
		{
			return null;
		}
	}
}
