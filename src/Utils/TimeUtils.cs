/*
 * Formats a duration in seconds as a localized string in a single unit, always rounded up with
 * CeilToInt. The public methods choose the unit from thresholds and pass the count to
 * GetTimeString. GetTimeString stores the count as the "amount" replacement text and looks up a
 * token such as AmountMinutes, with Short or OneLetterAbbreviation appended for those formats.
 */
using UnityEngine;

namespace Utils
{
	public class TimeUtils
	{
		public const int SECONDS_IN_MINUTE = 60;
		public const int SECONDS_IN_HOUR = 3600;
		public const int SECONDS_IN_DAY = 86400;
		public const int SECONDS_IN_WEEK = 604800;

		public const int MINUTES_IN_HOUR = 60;
		public const int MINUTES_IN_DAY = 1440;
		public const int MINUTES_IN_WEEK = 10080;
		
		public static string GetTimeStringInMinutesOrSeconds(float secs, TimeUnitStringFormat format)
		{
			// Exactly 60 seconds still shows as seconds, and 12.3 s shows as 13. 60.5 s goes to
			// minutes and becomes 2 (ceil of 1.008).
			if(secs <= SECONDS_IN_MINUTE)
				return GetTimeString(Mathf.CeilToInt(secs), "AmountSeconds", format);
			
			
			return GetTimeStringInMinutes(secs,format);
		}
		
		
		public static string GetTimeStringInMinutesOrHours(float secs, TimeUnitStringFormat format)
		{
			if(secs <= SECONDS_IN_HOUR)
				return GetTimeStringInMinutes(secs,format);
			
			return GetTimeStringInHours(secs,format);
		}
		
		
		public static string GetTimeStringInHoursOrMinutesOrSeconds(float secs, TimeUnitStringFormat format)
		{
			// 5400 s exceeds an hour and shows as 2 hours (ceil of 1.5). Exactly 3600 s falls
			// through to minutes and shows as 60.
			if(secs > SECONDS_IN_HOUR)
				return GetTimeStringInHours(secs,format);
			
			return GetTimeStringInMinutesOrSeconds(secs,format);	
		}
		
		public static string GetTimeStringInDaysOrHoursOrMinutes(float secs, TimeUnitStringFormat format)
		{
			// Above a day the count is in days, rounded up: 90000 s gives 2.
			if(secs > SECONDS_IN_DAY)
				return GetTimeString(Mathf.CeilToInt(secs/SECONDS_IN_DAY), "AmountDays", format);
			
			return GetTimeStringInMinutesOrHours(secs,format);
		}
		
		public static string GetTimeStringInHours(float secs, TimeUnitStringFormat format)
		{
			return GetTimeString(Mathf.CeilToInt(secs/SECONDS_IN_HOUR), "AmountHours", format);
		}
		
		public static string GetTimeStringInMinutes(float secs, TimeUnitStringFormat format)
		{
			return GetTimeString(Mathf.CeilToInt(secs/SECONDS_IN_MINUTE), "AmountMinutes", format);
		}
		
		
		private static string GetTimeString(int amount, string stringToken, TimeUnitStringFormat format)
		{
			// Set before the lookup so the resolved text can pick up the amount.
			LocalizationUtils.SetTempReplacementText("amount", amount.ToString());
			
			if (format == TimeUnitStringFormat.Short)
			{
				stringToken += "Short";
			}
			else if (format == TimeUnitStringFormat.OneLetterAbbreviation)
			{
				stringToken += "OneLetterAbbreviation";
			}
			
			return LocalizationUtils.Get(stringToken);
		}
	}
}
