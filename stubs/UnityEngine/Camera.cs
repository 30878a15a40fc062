// Stand-in for the Unity engine: Camera.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public int cullingMask = -1;

		public static Camera main
		{
			get
			{
				Camera[] cameras = allCameras;
				foreach (Camera c in cameras)
				{
					if (c.CompareTag("MainCamera"))
					{
						return c;
					}
				}
				return cameras.Length > 0 ? cameras[0] : null;
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (GameObject go in Engine.SceneObjects())
				{
					if (go.activeInHierarchy)
					{
						foreach (Component c in go.components)
						{
							Camera cam = c as Camera;
							if (cam != null && cam.enabled)
							{
								list.Add(cam);
							}
						}
					}
				}
				return list.ToArray();
			}
		}

		static Vector2 HalfSize()
		{
			float h = (float)Math.Tan(30.0 * Math.PI / 180.0);
			return new Vector2(h * Screen.width / Screen.height, h);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 half = HalfSize();
			return new Vector3((p.x / (p.z * half.x) + 1f) * 0.5f, (p.y / (p.z * half.y) + 1f) * 0.5f, p.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector2 half = HalfSize();
			Vector3 p = new Vector3((position.x * 2f - 1f) * half.x * position.z, (position.y * 2f - 1f) * half.y * position.z, position.z);
			return transform.position + transform.rotation * p;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, 1f));
			return new Ray(transform.position, far - transform.position);
		}
	}
}
