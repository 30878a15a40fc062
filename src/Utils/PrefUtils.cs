namespace Utils
{
	public class PrefUtils
	{
		private const string GROUP_OPTION_SUFFIX = "_option";

		public static string GetGroupOption(string pref, string defaultGroupOption)
		{
			return Prefs.GetString(pref + GROUP_OPTION_SUFFIX, defaultGroupOption);
		}

		public static void SetGroupOption(string pref, string groupOption)
		{
			Prefs.SetValue(pref, groupOption != null);
			if (groupOption != null)
			{
				Prefs.SetValue(pref + GROUP_OPTION_SUFFIX, groupOption);
			}
		}

		public static bool IsGroupOptionOn(string pref, string groupOption, string defaultGroupOption)
		{
			return Prefs.GetBool(pref, false) && GetGroupOption(pref, defaultGroupOption) == groupOption;
		}
	}
}
