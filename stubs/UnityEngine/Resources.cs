// Stand-in for the Unity engine: Resources and TextAsset.
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] data;

		public TextAsset(string text)
		{
			data = Encoding.UTF8.GetBytes(text);
		}

		public TextAsset(byte[] bytes)
		{
			data = bytes;
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(data); }
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object asset;
			if (Engine.assets.TryGetValue(path, out asset) && asset)
			{
				return asset;
			}
			string dir = Path.Combine(Engine.resourcesPath, Path.GetDirectoryName(path));
			string file = Path.GetFileName(path);
			string[] found = Directory.Exists(dir) ? Directory.GetFiles(dir, file + ".*") : new string[0];
			if (found.Length > 0)
			{
				asset = new TextAsset(File.ReadAllBytes(found[0]));
			}
			else
			{
				asset = new GameObject();
			}
			asset.name = file;
			Engine.RegisterAsset(path, asset);
			return asset;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.done = true;
			return op;
		}
	}
}
