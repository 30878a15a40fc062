/*
 * Schedules one notification for when the slowest owned penguin finishes regenerating energy,
 * using the largest seconds-until-full across all penguins. Nothing is scheduled when no penguin
 * needs any time.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class RecoveredNotificationDescription : NotificationDescription
{
	public RecoveredNotificationDescription()
	{
	}
	
	public override void Schedule()
	{
		List<PenguinItem> allPenguins = MainController.instance.localPlayer.FindAllItemsWithType<PenguinItem>();
		float maxSeconds = 0.0f;
		
		foreach(PenguinItem penguin in allPenguins)
		{
			maxSeconds = Mathf.Max(maxSeconds, penguin.GetSecondsUntilFullRegeneration(DateTimeManager.instance.Now));
		}
		
		if (maxSeconds > 0.0f)
		{
			Schedule(maxSeconds, Utils.LocalizationUtils.Get(textId));
		}
	}
}
