// Stand-in for the Unity engine: GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Transform tf;
		internal bool active = true;
		internal bool isAsset;
		internal bool keep;
		string tagName = "Untagged";

		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			objName = name;
			tf = new Transform();
			tf.go = this;
			tf.awoken = true;
			components.Add(tf);
			Engine.scene.Add(this);
		}

		public Transform transform
		{
			get { return tf; }
		}

		public string tag
		{
			get { return tagName; }
			set { tagName = value; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed)
				{
					return false;
				}
				for (Transform t = tf; t != null; t = t.parentTf)
				{
					if (!t.go.active || t.go.isAsset)
					{
						return false;
					}
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			bool now = activeInHierarchy;
			if (was != now)
			{
				Engine.ActivationChanged(this, now);
			}
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(MonoBehaviour))
			{
				Debug.LogError("AddComponent asking for invalid type MonoBehaviour");
				return null;
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			components.Add(c);
			if (activeInHierarchy && !Engine.loading)
			{
				Engine.Wake(c);
			}
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				T t = c as T;
				if (t != null && !c.destroyed)
				{
					return t;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
			{
				T t = c as T;
				if (t != null && !c.destroyed)
				{
					list.Add(t);
				}
			}
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			List<T> list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}

		static void Collect<T>(GameObject g, List<T> list, bool includeInactive) where T : class
		{
			if (!includeInactive && !g.activeInHierarchy && !g.isAsset)
			{
				return;
			}
			if (!includeInactive && !g.active)
			{
				return;
			}
			foreach (Component c in g.components)
			{
				T t = c as T;
				if (t != null && !c.destroyed)
				{
					list.Add(t);
				}
			}
			foreach (Transform child in g.tf.children)
			{
				Collect(child.go, list, includeInactive);
			}
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.SendToObject(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			if (!Broadcast(this, methodName, parameter) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		static bool Broadcast(GameObject g, string methodName, object parameter)
		{
			if (!g.activeInHierarchy)
			{
				return false;
			}
			bool found = Engine.SendToObject(g, methodName, parameter);
			foreach (Transform child in g.tf.children.ToArray())
			{
				found |= Broadcast(child.go, methodName, parameter);
			}
			return found;
		}

		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split(new char[] { '/' }, 2);
			foreach (GameObject g in Engine.scene)
			{
				if (g.name == path[0] && g.activeInHierarchy)
				{
					Transform t = path.Length > 1 ? g.tf.Find(path[1]) : g.tf;
					if (t != null && t.go.activeInHierarchy)
					{
						return t.go;
					}
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Engine.scene)
			{
				if (g.activeInHierarchy && g.tagName == tag)
				{
					return g;
				}
			}
			return null;
		}
	}
}
