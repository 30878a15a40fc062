public class LocalizeTestDebugDescription : DebugActionDescription
{
	public override void Start()
	{
		LocalizationDescription[] languages = Utils.LocalizationUtils.localizationDescriptions;
		if (languages.Length == 0)
		{
			return;
		}

		string currentLanguage = Utils.LocalizationUtils.GetCurrentLanguage();
		int next = 0;
		for (int i = 0; i < languages.Length; i++)
		{
			if (languages[i].langId == currentLanguage)
			{
				next = (i + 1) % languages.Length;
			}
		}
		Utils.LocalizationUtils.SetCurrentLanguage(languages[next].langId);
	}
}
