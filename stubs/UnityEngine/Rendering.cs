// Stand-in for the Unity engine: Renderer, Material, Texture, Texture2D, TextMesh, ParticleSystem and Gizmos.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		[NonSerialized] Material instance;

		public Material sharedMaterial
		{
			get
			{
				if (shared == null)
				{
					shared = new Material();
				}
				return shared;
			}
			set { shared = value; }
		}

		public Material material
		{
			get
			{
				if (instance == null || instance != shared)
				{
					instance = new Material(sharedMaterial);
					shared = instance;
				}
				return instance;
			}
			set
			{
				shared = value;
				instance = value;
			}
		}

		public bool isVisible
		{
			get { return false; }
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1f, 1f);
		public Vector2 mainTextureOffset;
		Dictionary<string, object> values = new Dictionary<string, object>();

		internal Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
			values = new Dictionary<string, object>(source.values);
		}

		public void SetVector(string propertyName, Vector4 vector)
		{
			values[propertyName] = vector;
		}

		public void SetMatrix(string propertyName, Matrix4x4 matrix)
		{
			values[propertyName] = matrix;
		}

		public Vector4 GetVector(string propertyName)
		{
			object v;
			return values.TryGetValue(propertyName, out v) && v is Vector4 ? (Vector4)v : new Vector4();
		}

		public float GetFloat(string propertyName)
		{
			object v;
			return values.TryGetValue(propertyName, out v) && v is float ? (float)v : 0f;
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public byte[] EncodeToPNG()
		{
			return Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");
		}
	}

	public sealed class TextMesh : Component
	{
		public string text;
	}

	public sealed class ParticleSystem : Component
	{
		public void Play()
		{
		}

		public void Stop()
		{
		}

		public bool IsAlive(bool withChildren)
		{
			return false;
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawRay(Ray r)
		{
		}

		public static void DrawSphere(Vector3 center, float radius)
		{
		}

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}
	}
}
