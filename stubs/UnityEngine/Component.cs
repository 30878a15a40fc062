// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;
		internal bool started;

		public GameObject gameObject
		{
			get { return go; }
		}

		public Transform transform
		{
			get { return go.transform; }
		}

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public bool CompareTag(string tag)
		{
			return go.tag == tag;
		}

		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
		public Camera camera { get { return go.camera; } }

		public T GetComponent<T>() where T : class
		{
			return go.GetComponent<T>();
		}

		public T[] GetComponents<T>() where T : class
		{
			return go.GetComponents<T>();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return go.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return go.GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			return go.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName)
		{
			go.SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			go.SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			go.SendMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			go.BroadcastMessage(methodName, parameter, options);
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
				{
					return;
				}
				isEnabled = value;
				if (go != null && awoken && go.activeInHierarchy && !destroyed)
				{
					Engine.Call(this, value ? "OnEnable" : "OnDisable", null);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this);
		}
	}
}
