/*
 * Looks up ad config group 10004 and shows the first of its more-games ads that reports itself
 * available; nothing is shown if the group, the list or an available ad is missing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShowMoreGamesButton : MonoBehaviour
{
	private void OnClick()
	{
		AdConfigGroupDescription adConfigGroupDescription = DescriptionDatabase.FindDescription<AdConfigGroupDescription>(10004);
		if (adConfigGroupDescription != null)
		{
			List<MoreGamesAd> moreGamesAds = adConfigGroupDescription.CreateMoreGamesAds();
			if (moreGamesAds != null)
			{
				foreach (MoreGamesAd moreGamesAd in moreGamesAds)
				{
					if (moreGamesAd.IsAvailable())
					{
						moreGamesAd.Show();
						break;
					}
				}
			}
		}
	}
}
