using System.Xml.Linq;

public class PickupGroupEntryDescription : Description {

	public int pickupId;
	public PickupDescription _pickupDescription;
	public Requirements.RequirementGroup requirements;

	private float baseWeight;
	
	public PickupGroupEntryDescription() : base() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		pickupId = ParseIntXmlAttribute(element, "pickupId");
		baseWeight = ParseFloatXmlAttribute(element, "baseWeight");
		requirements = ParseRequirementGroupFromChildXmlElement(element, "requirements");
		weight = baseWeight;
	}

	public PickupDescription pickupDescription {
		get {
			if (pickupId != 0 && _pickupDescription == null) {
				_pickupDescription = DescriptionDatabase.FindDescription<PickupDescription>(pickupId);
			}
			return _pickupDescription;
		}
	}

	public float weight { get; private set; }

	public void RefreshWeight(LevelContext levelContext) {
		var pickupGroupDescription = pickupDescription as PickupGroupDescription;
		if(pickupGroupDescription != null) {
			pickupGroupDescription.RefreshWeight(levelContext);
		}
		weight = CalculateWeight(levelContext);
	}

	private float CalculateWeight (LevelContext levelContext) {
		var pickupGroupDescription = pickupDescription as PickupGroupDescription;
		if(pickupGroupDescription != null && pickupGroupDescription.AreAllEntriesZeroWeight()) {
			return 0;
		}
		if(requirements == null || requirements.IsSatisfied(levelContext)) {
			return baseWeight;
		}
		return 0;
	}
}
