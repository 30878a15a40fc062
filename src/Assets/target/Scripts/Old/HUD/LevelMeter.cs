/*
 * Shows the player's level number and progress through that level on a bar, refreshing on each
 * experience or level change.
 */
using System;
using UnityEngine;

public class LevelMeter : MonoBehaviour
{
	public UILabel label;
	
	public LoadingBar loadingBar;
	
	private LevelDescription prevLevel;

	private void Start()
	{
		MainController.instance.localPlayer.ExpUpdated += new Action(this.OnExpUpdated);
		MainController.instance.localPlayer.LevelUpdated += new Action(this.OnLevelUpdated);
		this.Refresh();
	}
	
	private void OnExpUpdated()
	{
		this.Refresh();
	}
	
	private void OnLevelUpdated()
	{
		this.Refresh();
	}
	
	private void Refresh()
	{
		int exp = MainController.instance.localPlayer.exp;
		LevelDescription level = MainController.instance.localPlayer.level;
		if (level != this.prevLevel)
		{
			this.prevLevel = level;
			// On a new level the bar snaps to empty first, so it eases up from zero rather than
			// down from the old level's fill.
			this.loadingBar.SetProgress(0f, false);
		}
		LevelDescription nextLevel = LevelDatabase.GetNextLevel(level);
		float levelExp = nextLevel.exp - level.exp;
		float progress = 0f;
		if (levelExp > 0f)
		{
			// Progress is the share of the gap between this level's and the next level's
			// thresholds. Thresholds of 100 and 300 with 250 exp give 150/200 = 0.75. A gap of
			// zero or less leaves the progress at 0.
			progress = Mathf.Clamp01((exp - level.exp) / levelExp);
		}
		this.loadingBar.SetProgress(progress, true);
		this.label.text = level.level.ToString();
	}
	
	public void OnDestroy()
	{
		MainController.instance.localPlayer.ExpUpdated -= new Action(this.OnExpUpdated);
		MainController.instance.localPlayer.LevelUpdated -= new Action(this.OnLevelUpdated);
	}
}
