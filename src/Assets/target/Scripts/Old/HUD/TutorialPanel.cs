/*
 * Shows tutorial text and one named icon while hiding the objects listed in toHide. FinishCurrent
 * hides just the panel, while FinishAll also shows every toHide object again.
 */
using UnityEngine;

public class TutorialPanel : MonoBehaviour
{
	public UILabel tutorialTextLabel;
	
	public UISprite tutorialIconSprite;
	
	public GameObject[] toHide;
	
	public GameObject[] icons;
	
	public void StartTutorial(string text, string iconName)
	{
		base.gameObject.SetActive(true);
		for (int i = 0; i < this.toHide.Length; i++)
		{
			GameObject gameObject = this.toHide[i];
			if (gameObject.activeSelf)
			{
				gameObject.SetActive(false);
			}
		}
		this.SetText(text);
		this.SetIcon(iconName);
	}
	
	public void FinishAll()
	{
		base.gameObject.SetActive(false);
		for (int i = 0; i < this.toHide.Length; i++)
		{
			GameObject gameObject = this.toHide[i];
			// Every object in toHide is reactivated, including any that were already inactive
			// before StartTutorial.
			if (!gameObject.activeSelf)
			{
				gameObject.SetActive(true);
			}
		}
	}
	
	public void FinishCurrent()
	{
		base.gameObject.SetActive(false);
	}
	
	public void SetText(string text)
	{
		this.tutorialTextLabel.text = text;
	}
	
	public void SetIcon(string iconName)
	{
		foreach (GameObject gameObject in this.icons)
		{
			// Icons whose names do not match are deactivated, so a name matching none hides them
			// all.
			if (gameObject.name == iconName)
			{
				gameObject.SetActive(true);
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
	}
	
	public string GetCurrentIconName()
	{
		// Returns the first active icon's name, or null when none is active.
		foreach (GameObject gameObject in this.icons)
		{
			if (gameObject.activeSelf)
			{
				return gameObject.name;
			}
		}
		return null;
	}
}
