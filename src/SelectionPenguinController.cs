public class SelectionPenguinController : UnityEngine.MonoBehaviour {
	
	public PenguinDescription penguinDescription;
	private UnityEngine.GameObject penguinGameObject;
	private UnityEngine.Animation penguinAnimation;
	
	public void SetPenguinDescription(PenguinDescription penguinDescription) {
		this.penguinDescription = penguinDescription;
		penguinGameObject = Utils.GameObjectUtils.InstantiateGameObject (penguinDescription.selectionPenguinName, transform);
		penguinAnimation = penguinGameObject.animation;
		
		RefreshPenguinParts();
	}
	
	public void RefreshPenguinParts () {
		penguinDescription.SetupPenguinParts(penguinGameObject);
	}
	
	public void SetPenguinPartsVisible(string[] partNames, bool visible) {
		PenguinParts.SetPartsVisible(penguinGameObject, partNames, visible);
	}

	public void PlaySound () {
		Utils.AudioUtils.PlayAudio (penguinGameObject.audio, penguinGameObject.audio.clip, AudioChannelType.Character);
	}
	
	public void PlayAnimation( string animationName ) {
		penguinAnimation.Stop ();
		penguinAnimation.Play (animationName);
	}
	
	public void QueueAnimation( string animationName ) {
		penguinAnimation.PlayQueued (animationName);
	}
	
	
}
