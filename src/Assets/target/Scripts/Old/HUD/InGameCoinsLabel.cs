/*
 * Keeps a label equal to the run's coin count floored to a whole number, for example 12.9 shows
 * "12", redrawn on each CoinsUpdatedEvent.
 */
using System;
using UnityEngine;

public class InGameCoinsLabel : MonoBehaviour
{
	private UILabel label;
	
	private void Start()
	{
		this.label = base.GetComponent<UILabel>();
		this.SetCoins(MainGame.instance.coins);
		MainGame.instance.CoinsUpdatedEvent += new Action<float>(this.OnCoinsUpdated);
	}
	
	private void OnCoinsUpdated(float coins)
	{
		this.SetCoins(coins);
	}
	
	private void SetCoins(float coins)
	{
		this.label.text = Mathf.FloorToInt(coins).ToString();
	}
	
	public void OnDestroy()
	{
		// Guarded because MainGame may already be gone when this label is destroyed.
		if (MainGame.instance != null)
		{
			MainGame.instance.CoinsUpdatedEvent -= new Action<float>(this.OnCoinsUpdated);
		}
	}
}
