using System.Collections.Generic;
using System.Xml.Linq;

public class PickupGroupDescription : PickupDescription{


	public List<PickupGroupEntryDescription> entries;
	
	public PickupGroupDescription() : base() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);

		entries = new List<PickupGroupEntryDescription>();		
		
		foreach(var pickupElement in element.Elements("pickup")) {
			PickupGroupEntryDescription pickupDescription = new PickupGroupEntryDescription();
			pickupDescription.InitializeFromXml(pickupElement);
			entries.Add(pickupDescription);
		}		
	}

	public void RefreshWeight(LevelContext levelContext) {
		foreach(PickupGroupEntryDescription entryDescription in entries) {
			entryDescription.RefreshWeight(levelContext);
		}
	}
	
	public bool AreAllEntriesZeroWeight () {
		foreach(PickupGroupEntryDescription entryDescription in entries) {
			if(entryDescription.weight != 0) {
				return false;
			}
		}
		return true;
	}

	public override GamePickupDescription GetGamePickup() {
		var weights = new float[entries.Count];
		for(int i = 0; i < entries.Count; ++i) {
			weights[i] = entries[i].weight;
		}
		
		int index = Utils.RandomUtils.PickRandomWeightedFloats(weights);
		if(index != -1) {
			return entries[index].pickupDescription.GetGamePickup();			
		}
		return null;
	}

	
}
