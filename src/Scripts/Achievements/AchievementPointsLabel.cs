/*
 * On each enable, shows the local player's achieved and total points, for example 30/100, through
 * the localized Achievement Points text.
 */
using UnityEngine;

public class AchievementPointsLabel : MonoBehaviour 
{
	public UILabel label;

	void Awake()
	{
		label = GetComponent<UILabel>();
	}

	void OnEnable()
	{
        int achived, total;
		MainController.instance.localPlayer.achievementManager.GetPoints(out achived, out total);
		Utils.LocalizationUtils.SetReplacementText("points", achived.ToString()+"/"+total.ToString());
		label.text = Utils.LocalizationUtils.Get("Achievement Points");
	}
}
