using UnityEngine;
using Requirements;
using Utils;

public class TrackObjectAnimationPlayer : MonoBehaviour 
{
	public Requirement requirement;
	public string animationName;

	public Animation cachedAnimation;

	/// <summary>
	/// Stopped at start, so it waits until the requirement holds.
	/// </summary>
	private void Start()
	{
		this.cachedAnimation = GameObjectUtils.FindComponentInSelfAndChildren<Animation>(this.gameObject);
		this.cachedAnimation.Stop(this.animationName);
	}

	/// <summary>
	/// A null requirement plays on the first Update.
	/// </summary>
	public void PlayAnimationIfRequirementSatisfied(LevelContext levelContext)
	{
		if (this.requirement == null || this.requirement.IsSatisfied(levelContext)) 
		{
			Renderer renderer = this.renderer;
			if (renderer != null)
			{
				renderer.enabled = true;
			}

			this.cachedAnimation.Play(this.animationName);

			// Removes only this component, so Update stops polling and the animation plays once.
			GameObject.Destroy(this);
		}
	}

	private void Update()
	{
		this.PlayAnimationIfRequirementSatisfied(MainGame.instance.levelContext);
	}
}
