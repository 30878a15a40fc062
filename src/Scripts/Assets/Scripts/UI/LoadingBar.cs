using UnityEngine;

public class LoadingBar : MonoBehaviour {

	public UISprite barSprite;
	public float easeSpeed = 1f;

	private float progress;
	private float displayProgress;
	private float fullWidth = -1f;

	public void SetProgress (float newProgress, bool ease) {
		progress = Mathf.Clamp01(newProgress);
		if (!ease) {
			displayProgress = progress;
			OnDisplayProgressUpdated();
		}
	}

	void Update () {
		if (displayProgress != progress) {
			float step = easeSpeed * Time.deltaTime;
			displayProgress = Mathf.Clamp(progress, displayProgress - step, displayProgress + step);
			OnDisplayProgressUpdated();
		}
	}

	private void OnDisplayProgressUpdated () {
		Transform barTransform = barSprite.cachedTransform;
		Vector3 scale = barTransform.localScale;
		if (fullWidth < 0f) {
			fullWidth = scale.x;
		}
		barTransform.localScale = new Vector3(fullWidth * displayProgress, scale.y, scale.z);
	}
}
