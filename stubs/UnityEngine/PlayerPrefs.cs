// Stand-in for the Unity engine: PlayerPrefs, kept in a file under persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string loadedFrom;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, string> Prefs
		{
			get
			{
				string path = FilePath;
				if (prefs == null || loadedFrom != path)
				{
					prefs = new Dictionary<string, string>();
					loadedFrom = path;
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
							{
								prefs[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
							}
						}
					}
				}
				return prefs;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				b.Append(c);
			}
			return b.ToString();
		}

		internal static void Forget()
		{
			prefs = null;
		}

		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, string> pair in Prefs)
			{
				b.Append(Escape(pair.Key)).Append('\t').Append(Escape(pair.Value)).Append('\n');
			}
			File.WriteAllText(FilePath, b.ToString());
		}

		public static bool HasKey(string key)
		{
			return Prefs.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (Prefs.Remove(key))
			{
				Save();
			}
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value ?? "";
			Save();
		}
	}
}
