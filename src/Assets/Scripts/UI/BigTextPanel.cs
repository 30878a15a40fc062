/*
 * Shows a text banner for a given time, measured in unscaled real time so that time-scale changes
 * don't affect it, then hides itself.
 */
using UnityEngine;
using System.Collections;

public class BigTextPanel : MonoBehaviour
{
    public UILabel label;

	private Vector3 defaultScale;

	void Awake()
	{
		defaultScale = gameObject.transform.localScale;
	}

    public void ShowText(string text, float duration)
    {
        gameObject.SetActive(true);
    	label.text = text;
		// Stops an earlier countdown so it cannot hide this new text early.
		StopAllCoroutines();
    	StartCoroutine(CountDown(duration));
    }
    
    private IEnumerator CountDown(float duration)
    {
    	gameObject.transform.localScale = Vector3.zero;
		iTween.Stop(gameObject);
		// The 2-second elastic grow is cut short by the Stop below if duration is shorter than
		// that.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", defaultScale, "time", 2.0f, "ignoretimescale", true, "easetype", iTween.EaseType.easeOutElastic));
	
    	float endTime = Time.realtimeSinceStartup + duration;
    	while (Time.realtimeSinceStartup < endTime)
    	{
    		yield return null;
    	}
    	iTween.Stop(gameObject);
        label.text = string.Empty;
        gameObject.SetActive(false);
    }
}
