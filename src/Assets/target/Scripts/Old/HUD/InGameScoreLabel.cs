/*
 * Shows the run's score as a floored integer, redrawing the label only when that integer changes.
 */
using System;
using UnityEngine;

public class InGameScoreLabel : MonoBehaviour
{
	private UILabel label;
	
	private int currentScore;

	private void Start()
	{
		this.label = base.GetComponent<UILabel>();
		// Forced because currentScore starts at 0, so a starting score of 0 would otherwise never
		// be written.
		this.SetScore(MainGame.instance.score, true);
		MainGame.instance.ScoreUpdatedEvent += new Action<float>(this.OnScoreUpdatedEvent);
	}
	
	private void OnScoreUpdatedEvent(float score)
	{
		this.SetScore(score, false);
	}
	
	private void SetScore(float score, bool force)
	{
		int newScore = Mathf.FloorToInt(score);
		// Scores of 41.2 and then 41.9 both floor to 41, so only the first one updates the text.
		if (this.currentScore != newScore || force)
		{
			this.currentScore = newScore;
			this.label.text = this.currentScore.ToString();
		}
	}
	
	private void OnDestroy()
	{
		if (MainGame.instance != null)
		{
			MainGame.instance.ScoreUpdatedEvent -= new Action<float>(this.OnScoreUpdatedEvent);
		}
	}
}
