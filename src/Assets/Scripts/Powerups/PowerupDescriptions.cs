using System.Xml.Linq;
using UnityEngine;

namespace Powerups
{
	public class GiantPowerupDescription : PowerupDescription
	{
		public override float GetDuration()
		{
			return MainGame.instance.GetUpgradedValue<InvincibilityStatUpgradeDescription>(duration);
		}

		public override ActivePowerup CreateActivePowerup(MonsterController playerController)
		{
			return AddActivePowerup<GiantPowerup>(playerController);
		}
	}

	public class FishMagnetPowerupDescription : PowerupDescription
	{
		public float radius;

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			radius = ParseFloatXmlAttribute(element, "radius", 8f);
		}

		public override float GetDuration()
		{
			return MainGame.instance.GetUpgradedValue<MagnetStatUpgradeDescription>(duration);
		}

		public override ActivePowerup CreateActivePowerup(MonsterController playerController)
		{
			return AddActivePowerup<FishMagnetPowerup>(playerController);
		}
	}

	public class FishFrenzyPowerupDescription : PowerupDescription
	{
		public override float GetDuration()
		{
			return MainGame.instance.GetUpgradedValue<BonusStarStatUpgradeDescription>(duration);
		}

		public override ActivePowerup CreateActivePowerup(MonsterController playerController)
		{
			return AddActivePowerup<FishFrenzyPowerup>(playerController);
		}
	}

	public class RemoveInkPowerupDescription : PowerupDescription
	{
		public override ActivePowerup CreateActivePowerup(MonsterController playerController)
		{
			return AddActivePowerup<RemoveInkPowerup>(playerController);
		}
	}

	public class ExtraLifePowerupDescription : PowerupDescription
	{
		public override bool IsPermanent()
		{
			return true;
		}

		public override ActivePowerup CreateActivePowerup(MonsterController playerController)
		{
			return AddActivePowerup<ExtraLifePowerup>(playerController);
		}
	}

	public class IngameExtraLifePowerupDescription : ExtraLifePowerupDescription
	{
	}

	public class LessIciclePowerupDescription : PowerupDescription
	{
		public float percentLess;

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			percentLess = ParseFloatXmlAttribute(element, "percentLess");
		}

		public override ActivePowerup CreateActivePowerup(MonsterController playerController)
		{
			return AddActivePowerup<LessIciclePowerup>(playerController);
		}
	}

	public class FishCratePowerupDescription : PowerupDescription
	{
		public int coins;

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			coins = ParseIntXmlAttribute(element, "coins");
		}

		public override bool TryToApplyPowerup(MonsterController playerController)
		{
			MainGame.instance.RewardCoinsWithFlycons(Mathf.FloorToInt(MainGame.instance.GetUpgradedValue<CrateCoinsStatUpgradeDescription>(coins)));
			return true;
		}

		public override ActivePowerup CreateActivePowerup(MonsterController playerController)
		{
			TryToApplyPowerup(playerController);
			return base.CreateActivePowerup(playerController);
		}
	}

	public class RocketPowerupDescription : PowerupDescription
	{
		public float defaultDistance;

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			defaultDistance = ParseFloatXmlAttribute(element, "distance");
		}

		public float GetDistance()
		{
			return MainGame.instance.GetUpgradedValue<RocketStatUpgradeDescription>(defaultDistance);
		}

		public override ActivePowerup CreateActivePowerup(MonsterController playerController)
		{
			return AddActivePowerup<RocketPowerup>(playerController);
		}
	}

	public class DoubleJumpPowerupDescription : PowerupDescription
	{
		public override bool IsPermanent()
		{
			return true;
		}

		public override ActivePowerup CreateActivePowerup(MonsterController playerController)
		{
			return AddActivePowerup<DoubleJumpPowerup>(playerController);
		}
	}

	public class FishDoublerPowerupDescription : PowerupDescription
	{
	}
}
