public class LetterPickup : Pickup {

	public char letter;
	private UnityEngine.GameObject tokenGameObject;

	public LetterPickup() : base() {}
	
	
	protected override void OnEnablePickup() {
		letter = (char)0;
		if (MainGame.instance.lettersLeft.Count > 0) {
			letter = MainGame.instance.lettersLeft[Utils.RandomUtils.RangeInt(0, MainGame.instance.lettersLeft.Count)];
			MainGame.instance.lettersLeft.Remove(letter);
			tokenGameObject = Utils.GameObjectUtils.InstantiateGameObject("PickupPrefabs/letters/Letter_"+letter, base.transform);
		}
	}
	
	protected override void OnDisablePickup() {
		if(HasLetter()) {
			MainGame.instance.lettersLeft.Add(letter);
		}
		if (tokenGameObject != null) {
			UnityEngine.Object.Destroy(tokenGameObject);
			tokenGameObject = null;
		}
	}

	private bool HasLetter() {
		return letter != (char)0;
	}
	
	protected override void OnPickedUp(MonsterController playerController) {
		if(HasLetter()) {
			playerController.OnLetterPickup(letter);
		}
	}
}
