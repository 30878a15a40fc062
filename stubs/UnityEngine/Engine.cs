// Stand-in for the Unity engine: the player loop that runs scenes, messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float frameTime = 1f / 30f;
		public static bool isQuitting;
		public static bool hasQuit;
		public static string resourcesPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

		internal static List<GameObject> scene = new List<GameObject>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static Dictionary<Type, Dictionary<string, MethodInfo[]>> methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		static string nextLevel;
		static AsyncOperation nextLevelOp;
		static bool paused;
		internal static bool loading;
		static float fixedTime;

		public static void RegisterLevel(string name, Action build)
		{
			levels[name] = build;
		}

		public static void RegisterAsset(string path, Object asset)
		{
			GameObject go = asset as GameObject;
			if (go != null)
			{
				MakeAsset(go);
			}
			assets[path] = asset;
		}

		internal static void MakeAsset(GameObject go)
		{
			go.isAsset = true;
			scene.Remove(go);
			foreach (Transform t in go.tf.children)
			{
				MakeAsset(t.go);
			}
		}

		public static void LoadLevel(string name)
		{
			foreach (GameObject go in scene.ToArray())
			{
				if (go.tf.parentTf == null && !go.keep && !go.destroyed)
				{
					DestroyNow(go);
				}
			}
			Application.levelName = name;
			Action build;
			if (!levels.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' is not registered");
				return;
			}
			loading = true;
			try
			{
				build();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in scene.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (!c.awoken && go.activeInHierarchy)
					{
						Wake(c);
					}
				}
			}
		}

		public static void Step(int frames)
		{
			for (int i = 0; i < frames && !paused && !hasQuit; i++)
			{
				Frame();
			}
		}

		public static void Pause()
		{
			if (paused)
			{
				return;
			}
			paused = true;
			SendAll("OnApplicationPause", true);
			SendAll("OnApplicationFocus", false);
		}

		public static void Resume()
		{
			if (!paused)
			{
				return;
			}
			paused = false;
			SendAll("OnApplicationPause", false);
			SendAll("OnApplicationFocus", true);
		}

		public static void Quit()
		{
			if (isQuitting)
			{
				return;
			}
			isQuitting = true;
			SendAll("OnApplicationQuit", null);
			hasQuit = true;
		}

		public static void Reset()
		{
			foreach (GameObject go in scene.ToArray())
			{
				if (!go.destroyed && go.tf.parentTf == null)
				{
					DestroyNow(go);
				}
			}
			foreach (Object asset in assets.Values)
			{
				DestroyNow(asset);
			}
			scene.Clear();
			assets.Clear();
			levels.Clear();
			coroutines.Clear();
			doomed.Clear();
			nextLevel = null;
			nextLevelOp = null;
			loading = false;
			paused = false;
			isQuitting = false;
			hasQuit = false;
			fixedTime = 0f;
			Time.Reset();
			Input.Reset();
			Application.levelName = "";
			PlayerPrefs.Forget();
		}

		static void Frame()
		{
			Time.frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += frameTime;
			RunStarts();
			fixedTime += Time.deltaTime;
			float dt = Time.deltaTime;
			while (Time.fixedDeltaTime > 0f && fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				CallAll("FixedUpdate");
			}
			Time.deltaTime = dt;
			CallAll("Update");
			RunCoroutines(false);
			CallAll("LateUpdate");
			RunCoroutines(true);
			for (int i = 0; i < doomed.Count; i++)
			{
				if (doomed[i].Value <= Time.time)
				{
					Object o = doomed[i].Key;
					doomed.RemoveAt(i--);
					DestroyNow(o);
				}
			}
			if (nextLevel != null)
			{
				string name = nextLevel;
				AsyncOperation op = nextLevelOp;
				nextLevel = null;
				nextLevelOp = null;
				LoadLevel(name);
				if (op != null)
				{
					op.done = true;
				}
			}
		}

		internal static void RequestLevel(string name, AsyncOperation op)
		{
			nextLevel = name;
			nextLevelOp = op;
		}

		internal static List<GameObject> SceneObjects()
		{
			return scene;
		}

		static bool IsEnabled(Component c)
		{
			Behaviour b = c as Behaviour;
			return b == null || b.isEnabled;
		}

		static void RunStarts()
		{
			foreach (GameObject go in scene.ToArray())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.components.ToArray())
				{
					if (c.awoken && !c.started && !c.destroyed && IsEnabled(c) && go.activeInHierarchy)
					{
						c.started = true;
						Call(c, "Start", null);
					}
				}
			}
		}

		static void CallAll(string message)
		{
			foreach (GameObject go in scene.ToArray())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.components.ToArray())
				{
					if (c.started && !c.destroyed && IsEnabled(c) && go.activeInHierarchy)
					{
						Call(c, message, null);
					}
				}
			}
		}

		static void SendAll(string message, object value)
		{
			foreach (GameObject go in scene.ToArray())
			{
				if (go.activeInHierarchy)
				{
					SendToObject(go, message, value);
				}
			}
		}

		internal static bool SendToObject(GameObject go, string message, object value)
		{
			if (!go.activeInHierarchy)
			{
				return false;
			}
			bool found = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!c.destroyed && Find(c.GetType(), message) != null)
				{
					found = true;
					Call(c, message, value);
				}
			}
			return found;
		}

		static MethodInfo[] Find(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methods.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo[]>();
				methods[type] = byName;
			}
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found))
			{
				return found;
			}
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
			{
				List<MethodInfo> list = new List<MethodInfo>();
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && !m.IsAbstract && !m.ContainsGenericParameters && m.GetParameters().Length <= 1)
					{
						list.Add(m);
					}
				}
				if (list.Count > 0)
				{
					found = list.ToArray();
					break;
				}
			}
			byName[name] = found;
			return found;
		}

		internal static void Call(Component c, string message, object value)
		{
			MethodInfo[] found = Find(c.GetType(), message);
			if (found == null)
			{
				return;
			}
			MethodInfo method = found[0];
			foreach (MethodInfo m in found)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (value == null ? ps.Length == 0 : ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value))
				{
					method = m;
					break;
				}
			}
			ParameterInfo[] args = method.GetParameters();
			object result = null;
			try
			{
				if (args.Length == 0)
				{
					result = method.Invoke(c, null);
				}
				else
				{
					object arg = value;
					if (arg == null && args[0].ParameterType.IsValueType)
					{
						arg = Activator.CreateInstance(args[0].ParameterType);
					}
					result = method.Invoke(c, new object[] { arg });
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return;
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
				return;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null && c is MonoBehaviour)
			{
				StartCoroutine((MonoBehaviour)c, routine);
			}
		}

		internal static void Wake(Component c)
		{
			if (c.awoken || c.destroyed)
			{
				return;
			}
			c.awoken = true;
			Call(c, "Awake", null);
			if (!c.destroyed && IsEnabled(c) && c.go.activeInHierarchy)
			{
				Call(c, "OnEnable", null);
			}
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (loading)
			{
				return;
			}
			List<Component> list = new List<Component>(go.components);
			foreach (Transform t in go.tf.children)
			{
				CollectActive(t.go, list);
			}
			foreach (Component c in list)
			{
				if (c.destroyed || active && !c.go.activeInHierarchy)
				{
					continue;
				}
				if (active)
				{
					if (!c.awoken)
					{
						Wake(c);
					}
					else if (IsEnabled(c))
					{
						Call(c, "OnEnable", null);
					}
				}
				else
				{
					if (c.awoken && IsEnabled(c))
					{
						Call(c, "OnDisable", null);
					}
					StopCoroutines(c);
				}
			}
		}

		static void CollectActive(GameObject go, List<Component> list)
		{
			if (!go.active)
			{
				return;
			}
			list.AddRange(go.components);
			foreach (Transform t in go.tf.children)
			{
				CollectActive(t.go, list);
			}
		}

		static void CollectAll(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform t in go.tf.children)
			{
				CollectAll(t.go, list);
			}
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			doomed.Add(new KeyValuePair<Object, float>(obj, delay > 0f ? Time.time + delay : float.MinValue));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				bool active = go.activeInHierarchy;
				List<GameObject> all = new List<GameObject>();
				CollectAll(go, all);
				if (active)
				{
					ActivationChanged(go, false);
				}
				foreach (GameObject g in all)
				{
					foreach (Component c in g.components.ToArray())
					{
						if (c.awoken && !c.destroyed)
						{
							Call(c, "OnDestroy", null);
						}
						StopCoroutines(c);
					}
				}
				if (go.tf.parentTf != null)
				{
					go.tf.parentTf.children.Remove(go.tf);
					go.tf.parentTf = null;
				}
				foreach (GameObject g in all)
				{
					g.destroyed = true;
					foreach (Component c in g.components)
					{
						c.destroyed = true;
					}
					scene.Remove(g);
				}
			}
			else if (comp != null)
			{
				if (comp is Transform)
				{
					return;
				}
				if (comp.awoken && IsEnabled(comp) && comp.go.activeInHierarchy)
				{
					Call(comp, "OnDisable", null);
				}
				if (comp.awoken)
				{
					Call(comp, "OnDestroy", null);
				}
				StopCoroutines(comp);
				comp.destroyed = true;
				comp.go.components.Remove(comp);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.stack.Push(routine);
			if (owner.go == null || !owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(Component owner)
		{
			foreach (Coroutine co in coroutines)
			{
				if (co.owner == (object)owner)
				{
					co.done = true;
				}
			}
		}

		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					co.done = true;
					return;
				}
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0)
					{
						co.done = true;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					co.stack.Push((IEnumerator)y);
					continue;
				}
				co.wait = y;
				co.frame = Time.frameCount;
				WaitForSeconds w = y as WaitForSeconds;
				if (w != null)
				{
					co.until = Time.time + w.seconds;
				}
				return;
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object y = co.wait;
			if (y is WaitForEndOfFrame)
			{
				return endOfFrame;
			}
			if (endOfFrame || co.frame >= Time.frameCount)
			{
				return false;
			}
			if (y is WaitForSeconds)
			{
				return Time.time >= co.until;
			}
			if (y is Coroutine)
			{
				return ((Coroutine)y).done;
			}
			if (y is AsyncOperation)
			{
				return ((AsyncOperation)y).isDone;
			}
			if (y is WWW)
			{
				return ((WWW)y).isDone;
			}
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.done && co.owner.destroyed)
				{
					co.done = true;
				}
				if (!co.done && Ready(co, endOfFrame))
				{
					Advance(co);
				}
			}
			coroutines.RemoveAll(IsDone);
		}

		static bool IsDone(Coroutine co)
		{
			return co.done;
		}

		internal static Object Clone(Object original)
		{
			GameObject src = original as GameObject;
			if (src == null && original is Component)
			{
				src = ((Component)original).go;
			}
			if (src == null)
			{
				Object copy = original.Copy();
				copy.destroyed = false;
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(src, null, map);
			root.name = src.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map)
			{
				Component from = pair.Key as Component;
				if (from != null && !(from is Transform))
				{
					CopyFields(from, (Component)pair.Value, map);
				}
			}
			root.active = src.active;
			if (root.activeInHierarchy)
			{
				ActivationChanged(root, true);
			}
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go.active = parent != null && src.active;
			go.tag = src.tag;
			go.layer = src.layer;
			Transform t = go.tf;
			t.localPos = src.tf.localPos;
			t.localRot = src.tf.localRot;
			t.scale = src.tf.scale;
			if (parent != null)
			{
				t.parentTf = parent;
				parent.children.Add(t);
			}
			map[src] = go;
			map[src.tf] = t;
			foreach (Component c in src.components)
			{
				if (!(c is Transform) && !c.destroyed)
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.go = go;
					go.components.Add(copy);
					map[c] = copy;
				}
			}
			foreach (Transform child in src.tf.children)
			{
				CopyTree(child.go, t, map);
			}
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			Behaviour b = from as Behaviour;
			if (b != null)
			{
				((Behaviour)to).isEnabled = b.isEnabled;
			}
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						f.SetValue(to, CopyValue(f.GetValue(from), map));
					}
				}
			}
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value is Object && map.TryGetValue(value, out mapped))
			{
				return mapped;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				}
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(CopyValue(item, map));
				}
				return copy;
			}
			return value;
		}
	}
}
