/*
 * Plays the banner animation once the run's score passes a positive stored high score, then
 * disables itself so it fires only once.
 */
using UnityEngine;

public class HighscoreBanner : MonoBehaviour
{
	private void Update()
	{
		float highScore = MainController.instance.localPlayer.highScore;
		if (highScore > 0f)
		{
			float score = MainGame.instance.score;
			if (score > highScore)
			{
				this.ShowBanner();
				base.enabled = false;
			}
		}
	}
	
	public void ShowBanner()
	{
		base.animation.Play();
	}
}
