using UnityEngine;

public class CameraBehaviour : MonoBehaviour
{
	private CameraBehaviour[] cameraBehaviours;

	public CameraBehaviour()
	{
	}

	public virtual void Awake()
	{
		this.cameraBehaviours = GetComponents<CameraBehaviour>();
		enabled = false;
	}

	public virtual void OnEnable()
	{
		CameraBehaviour[] cameraBehaviourArray1 = this.cameraBehaviours;
		int length = cameraBehaviourArray1.Length;
		for (int i = 0; i < length; i++) {
			CameraBehaviour cameraBehaviour1 = cameraBehaviourArray1[i];
			if (cameraBehaviour1 == this) {
				continue;
			}
			cameraBehaviour1.enabled = false;
		}
	}
}
