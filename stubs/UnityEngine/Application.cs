// Stand-in for the Unity engine: Application, Time, Debug and their enums.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer,
		WindowsPlayer,
		IPhonePlayer,
		Android,
		LinuxPlayer,
		WP8Player
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, Unknown
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public static class Application
	{
		internal static string levelName = "";
		static string dataPath;

		public static int targetFrameRate = -1;

		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsWindows())
				{
					return RuntimePlatform.WindowsPlayer;
				}
				return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
			}
		}

		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity3d", "Game");
				}
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}

		public static bool isPlaying
		{
			get { return true; }
		}

		public static string loadedLevelName
		{
			get { return levelName; }
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				string english = CultureInfo.CurrentCulture.EnglishName.Split(' ')[0];
				SystemLanguage language;
				if (Enum.TryParse<SystemLanguage>(english, out language))
				{
					return language;
				}
				return SystemLanguage.Unknown;
			}
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}

		public static void CaptureScreenshot(string filename)
		{
			Debug.Log("CaptureScreenshot: " + filename);
		}

		public static void Quit()
		{
			Engine.Quit();
		}

		public static void LoadLevel(string name)
		{
			Engine.RequestLevel(name, null);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLevel(name, op);
			return op;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }

		internal static void Reset()
		{
			time = 0f;
			deltaTime = 0f;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			realtimeSinceStartup = 0f;
			frameCount = 0;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void LogException(Exception exception)
		{
			Console.WriteLine("Exception: " + exception);
		}
	}
}
