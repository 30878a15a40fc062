public class TokenPickupDescription : GamePickupDescription {

	public TokenPickupDescription() : base() {}

	public override Pickup AddPickupComponent(UnityEngine.GameObject gameObject) {
		return gameObject.AddComponent<TokenPickup>();
	}
	
	public override string GetPrefabName(LevelContext levelContext) {
		CollectibleTask currentTask = levelContext.mainGame.GetWeeklyChallengeCollectibleTask();
		return currentTask.collectibleTaskDescription.tokenPrefab;
	}
}
