public class TokenPickup : Pickup  {

	public TokenPickup() : base() {}

	public override string GetFlyIconPrefabName() {
		return MainGame.instance.GetWeeklyChallengeCollectibleTask().description.iconPrefab;
	}
	
	public override UnityEngine.Transform GetFlyIconTarget() {
		return CollectibleTokenIcon.instance.cachedTransform;
	}
	
	protected override void OnPickedUp(MonsterController playerController) {
		playerController.OnTokenPickUp();
	}
}
