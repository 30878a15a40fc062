/*
 * Runs a three-second 3-2-1 countdown each time it is enabled, then unpauses the game and hides
 * itself.
 */
using System.Collections;
using UnityEngine;

public class ResumeCountDown : MonoBehaviour
{
	private UILabel label;

	private void Awake()
	{
		this.label = base.GetComponentInChildren<UILabel>();
	}
	
	private void OnEnable()
	{
		this.Restart();
	}
	
	private void OnDisable()
	{
		this.CleanUp();
	}
	
	private IEnumerator CountDown()
	{
		// Real time is used so the countdown advances whatever Time.timeScale is.
		float endTime = Time.realtimeSinceStartup + 3f;
		int prevInt = -1;
		while (Time.realtimeSinceStartup < endTime)
		{
			// Takes the ceiling of the time left: 2.4 seconds left shows 3, and 0.3 shows 1.
			int currentInt = Mathf.CeilToInt(endTime - Time.realtimeSinceStartup);
			if (currentInt != prevInt)
			{
				this.label.text = currentInt.ToString();
				// Each new digit restarts the scale-from tween, so it always shrinks from 4x.
				iTween.Stop(base.gameObject);
				iTween.ScaleFrom(base.gameObject, iTween.Hash(new object[]
				{
					"scale",
					new Vector3(4f, 4f, 1f),
					"time",
					1f,
					"ignoretimescale",
					true
				}));
				prevInt = currentInt;
			}
			yield return null;
		}
		MainGame.instance.gamePaused = false;
		base.gameObject.SetActive(false);
		yield break;
	}
	
	private void CleanUp()
	{
		base.StopAllCoroutines();
		iTween.Stop(base.gameObject);
	}
	
	public void Restart()
	{
		this.CleanUp();
		// Scale is reset because a tween stopped midway can leave the object enlarged.
		base.gameObject.transform.localScale = Vector3.one;
		base.StartCoroutine(this.CountDown());
	}
}
