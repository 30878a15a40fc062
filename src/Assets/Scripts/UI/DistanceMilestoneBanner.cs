/*
 * Each frame, checks whether the run distance has passed a preset milestone, or the next multiple
 * of distanceInterval, since the previous frame. If so, it plays the banner with that distance,
 * except during the tutorial.
 */
using UnityEngine;

public class DistanceMilestoneBanner : MonoBehaviour 
{
	public int[] presetDistances;
	public int distanceInterval = 1000;
	public UILabel distanceLabel;

	private float prevDistance;
	private int nextIntervalDistance;
	
	private void Start()
	{
		nextIntervalDistance = distanceInterval;
	}
	
	void Update ()
	{
		float distance = MainGame.instance.distance;
		for(int i = 0, imax = presetDistances.Length; i < imax; i++)
		{
			CheckAndShowMilestone(presetDistances[i], distance);
		}
		
		if (CheckAndShowMilestone(nextIntervalDistance, distance))
		{
			nextIntervalDistance += distanceInterval;
		}
		
		prevDistance = distance;
	}
	
	public bool CheckAndShowMilestone(int milestone, float currentDistance)
	{
		// A milestone fires once, in the frame where it lies in (prevDistance, currentDistance].
		// Example: with prev 998.5 and now 1001.2, 1000 fires and nextIntervalDistance moves to
		// 2000.
		if (milestone > prevDistance && milestone <= currentDistance)
		{
			ShowDistance(milestone);
			return true;
		}
		return false;
	}

	public void ShowDistance(int distance)
	{
		if (!MainGame.instance.IsInTutorial())
		{
			distanceLabel.text = distance.ToString() + Localization.instance.Get("m");
			animation.Play();
		}
	}
}
