// Stand-in for NGUI: Localization.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInstance;

	public string startingLanguage = "English";
	string mLanguage;
	Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = Object.FindObjectOfType(typeof(Localization)) as Localization;
				if (mInstance == null)
				{
					GameObject go = new GameObject("_Localization");
					mInstance = go.AddComponent<Localization>();
				}
				DontDestroyOnLoad(mInstance.gameObject);
			}
			return mInstance;
		}
	}

	public string currentLanguage
	{
		get
		{
			if (string.IsNullOrEmpty(mLanguage))
			{
				currentLanguage = PlayerPrefs.GetString("Language", startingLanguage);
			}
			return mLanguage;
		}
		set
		{
			if (mLanguage == value)
			{
				return;
			}
			TextAsset asset = string.IsNullOrEmpty(value) ? null : Resources.Load(value) as TextAsset;
			if (asset == null)
			{
				return;
			}
			mLanguage = value;
			PlayerPrefs.SetString("Language", value);
			Load(asset.text);
			foreach (UIRoot root in UIRoot.list.ToArray())
			{
				root.BroadcastMessage("OnLocalize", null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void Awake()
	{
		if (mInstance == null)
		{
			mInstance = this;
		}
	}

	void OnDestroy()
	{
		if (mInstance == this)
		{
			mInstance = null;
		}
	}

	void Load(string text)
	{
		mDictionary.Clear();
		foreach (string raw in text.Split('\n'))
		{
			string line = raw.Trim();
			int eq = line.IndexOf('=');
			if (line.StartsWith("//") || eq < 0)
			{
				continue;
			}
			mDictionary[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
		}
	}

	public string Get(string key)
	{
		string val;
		return mDictionary.TryGetValue(key, out val) ? val : key;
	}
}
