using System.Collections.Generic;
using UnityEngine;
using Utils;

public class FishPickupGenerator
{
	public List<PickupModifier> pickupModifiers = new List<PickupModifier>();

	private GameObjectPoolGroup pickupPoolGroup;

	public FishPickupGenerator()
	{
		pickupPoolGroup = new GameObjectPoolGroup(50, MainGame.instance.transform);
	}

	public void GenerateFishPickups(List<Vector3> positions, List<Quaternion> rotations, Transform parent, TrackSections.TrackSection trackSection)
	{
		LevelContext levelContext = MainGame.instance.levelContext;
		PickupDescription pickupDescription = GetPickupDescription(trackSection.trackSectionDescription);
		if (pickupDescription == null)
		{
			return;
		}

		PickupGroupDescription pickupGroupDescription = pickupDescription as PickupGroupDescription;
		if (pickupGroupDescription != null)
		{
			pickupGroupDescription.RefreshWeight(levelContext);
		}

		for (int i = 0; i < positions.Count; i++)
		{
			GamePickupDescription gamePickupDescription = pickupDescription.GetGamePickup();
			if (gamePickupDescription == null)
			{
				continue;
			}

			GameObject pickupObject = pickupPoolGroup.BorrowGameObject(gamePickupDescription.GetPrefabName(levelContext));
			Pickup pickup = pickupObject.GetComponent<Pickup>();
			if (pickup == null)
			{
				pickup = gamePickupDescription.AddPickupComponent(pickupObject);
			}
			pickup.pickupDescription = gamePickupDescription;

			Transform pickupTransform = pickupObject.transform;
			GameObjectUtils.AttachGameObjectToParent(pickupTransform, parent, false);
			pickupTransform.position = positions[i];
			pickupTransform.rotation = rotations[i];

			for (int j = 0; j < pickupModifiers.Count; j++)
			{
				pickupObject = pickupModifiers[j].ModifyPickup(pickupObject);
			}
		}
	}

	private PickupDescription GetPickupDescription(TrackSections.TrackSectionDescription trackSectionDescription)
	{
		if (trackSectionDescription.pickupGroupId != 0)
		{
			return DescriptionDatabase.FindDescription<PickupDescription>(trackSectionDescription.pickupGroupId);
		}
		return DescriptionDatabase.FindDescription<PickupGroupDescription>();
	}

	public void Reset()
	{
		pickupPoolGroup.Clear();
	}

	public void Destroy()
	{
		pickupPoolGroup.Destroy();
	}
}
