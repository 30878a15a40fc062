// Stand-in for the Unity engine: Screen, SleepTimeout, SystemInfo and the Android bridge classes.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class Screen
	{
		public static int sleepTimeout = SleepTimeout.SystemSetting;

		public static int width
		{
			get { return 720; }
		}

		public static int height
		{
			get { return 1280; }
		}
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
		}

		public static string deviceModel
		{
			get { return "PC"; }
		}

		public static string operatingSystem
		{
			get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; }
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		public T Call<T>(string methodName, params object[] args)
		{
			return default(T);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return default(T);
		}

		public T GetStatic<T>(string fieldName)
		{
			return default(T);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread()
		{
			return 0;
		}
	}
}
