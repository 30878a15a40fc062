/*
 * Destroys its own object on Awake; OnClick resets all of the local player's achievements.
 */
using UnityEngine;

public class ResetAllAchievementsButton : MonoBehaviour
{
	private void Awake ()
	{
		Destroy(gameObject);
	}

	public void OnClick()
	{
		MainController.instance.localPlayer.achievementManager.ResetAllAchievements();
	}
}
