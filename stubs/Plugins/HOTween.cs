// Stand-in for HOTween: HOTween, TweenParms, EaseType, UpdateType and TweenDelegate.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}

namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear,
		EaseOutQuad,
		EaseInQuart,
		EaseOutQuart,
		EaseOutQuint,
		EaseInExpo,
		EaseOutExpo,
		EaseOutElastic,
		EaseOutBack
	}

	public enum UpdateType
	{
		Update,
		TimeScaleIndependentUpdate
	}

	public class TweenParms
	{
		internal List<string> names = new List<string>();
		internal List<object> values = new List<object>();
		internal EaseType ease = EaseType.EaseOutQuad;
		internal UpdateType updateType;
		internal TweenDelegate.TweenCallback onUpdate;
		internal TweenDelegate.TweenCallback onComplete;

		public TweenParms Prop(string propName, object endVal)
		{
			names.Add(propName);
			values.Add(endVal);
			return this;
		}

		public TweenParms Ease(EaseType easeType)
		{
			ease = easeType;
			return this;
		}

		public TweenParms UpdateType(UpdateType updateType)
		{
			this.updateType = updateType;
			return this;
		}

		public TweenParms OnUpdate(TweenDelegate.TweenCallback function)
		{
			onUpdate = function;
			return this;
		}

		public TweenParms OnComplete(TweenDelegate.TweenCallback function)
		{
			onComplete = function;
			return this;
		}
	}

	public class HOTween : MonoBehaviour
	{
		class Prop
		{
			public MemberInfo member;
			public object from;
			public object to;
		}

		class Tweener
		{
			public object target;
			public float duration;
			public float elapsed;
			public TweenParms parms;
			public List<Prop> props = new List<Prop>();
		}

		static HOTween runner;
		static bool overwrite;
		List<Tweener> tweens = new List<Tweener>();
		float lastRealtime;

		public static void Init(bool permanentInstance, bool renameInstanceToCountTweens, bool allowOverloading)
		{
			Runner();
		}

		public static void EnableOverwriteManager(bool logWarnings)
		{
			overwrite = true;
		}

		public static void To(object target, float duration, TweenParms parms)
		{
			Add(target, duration, parms, false);
		}

		public static void From(object target, float duration, TweenParms parms)
		{
			Add(target, duration, parms, true);
		}

		public static void Complete(object target)
		{
			if (runner == null)
			{
				return;
			}
			foreach (Tweener t in runner.tweens.ToArray())
			{
				if (t.target == target && runner.tweens.Remove(t))
				{
					Apply(t, 1f);
				}
			}
		}

		public static void Kill(object target)
		{
			if (runner != null)
			{
				runner.tweens.RemoveAll(delegate(Tweener t) { return t.target == target; });
			}
		}

		static HOTween Runner()
		{
			if (runner == null)
			{
				GameObject go = new GameObject("HOTween");
				DontDestroyOnLoad(go);
				runner = go.AddComponent<HOTween>();
				runner.lastRealtime = Time.realtimeSinceStartup;
			}
			return runner;
		}

		static void Add(object target, float duration, TweenParms parms, bool isFrom)
		{
			List<Tweener> tweens = Runner().tweens;
			Tweener tw = new Tweener();
			tw.target = target;
			tw.duration = duration;
			tw.parms = parms;
			Type type = target.GetType();
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (int i = 0; i < parms.names.Count; i++)
			{
				Prop p = new Prop();
				p.member = (MemberInfo)type.GetProperty(parms.names[i], flags) ?? type.GetField(parms.names[i], flags);
				object current = Get(p.member, target);
				object given = Convert(parms.values[i], current);
				p.from = isFrom ? given : current;
				p.to = isFrom ? current : given;
				if (overwrite)
				{
					foreach (Tweener other in tweens)
					{
						if (other.target == target)
						{
							other.props.RemoveAll(delegate(Prop o) { return o.member == p.member; });
						}
					}
				}
				tw.props.Add(p);
				if (isFrom)
				{
					Set(p.member, target, p.from);
				}
			}
			tweens.RemoveAll(delegate(Tweener o) { return o.props.Count == 0; });
			tweens.Add(tw);
		}

		static object Convert(object value, object like)
		{
			if (like is float)
			{
				return System.Convert.ToSingle(value);
			}
			if (like is int)
			{
				return System.Convert.ToInt32(value);
			}
			return value;
		}

		static object Get(MemberInfo m, object target)
		{
			PropertyInfo pi = m as PropertyInfo;
			return pi != null ? pi.GetValue(target, null) : ((FieldInfo)m).GetValue(target);
		}

		static void Set(MemberInfo m, object target, object value)
		{
			PropertyInfo pi = m as PropertyInfo;
			if (pi != null)
			{
				pi.SetValue(target, value, null);
			}
			else
			{
				((FieldInfo)m).SetValue(target, value);
			}
		}

		static object Lerp(object a, object b, float e)
		{
			if (a is float)
			{
				return (float)a + ((float)b - (float)a) * e;
			}
			if (a is int)
			{
				return (int)Math.Round((int)a + ((int)b - (int)a) * e);
			}
			Vector3 va = (Vector3)a;
			return va + ((Vector3)b - va) * e;
		}

		static float Ease(EaseType ease, float t)
		{
			float u = 1f - t;
			switch (ease)
			{
				case EaseType.EaseOutQuad:
					return 1f - u * u;
				case EaseType.EaseInQuart:
					return t * t * t * t;
				case EaseType.EaseOutQuart:
					return 1f - u * u * u * u;
				case EaseType.EaseOutQuint:
					return 1f - u * u * u * u * u;
				case EaseType.EaseInExpo:
					return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
				case EaseType.EaseOutExpo:
					return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
				case EaseType.EaseOutElastic:
					return t <= 0f || t >= 1f ? t : Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * (2f * Mathf.PI) / 0.3f) + 1f;
				case EaseType.EaseOutBack:
					return 1f + u * u * (-2.70158f * u + 1.70158f);
			}
			return t;
		}

		static void Apply(Tweener t, float f)
		{
			float e = Ease(t.parms.ease, f);
			foreach (Prop p in t.props)
			{
				Set(p.member, t.target, f >= 1f ? p.to : Lerp(p.from, p.to, e));
			}
			if (t.parms.onUpdate != null)
			{
				t.parms.onUpdate();
			}
			if (f >= 1f && t.parms.onComplete != null)
			{
				t.parms.onComplete();
			}
		}

		void Update()
		{
			float realDelta = Mathf.Max(0f, Time.realtimeSinceStartup - lastRealtime);
			lastRealtime = Time.realtimeSinceStartup;
			foreach (Tweener t in tweens.ToArray())
			{
				UnityEngine.Object o = t.target as UnityEngine.Object;
				if (!tweens.Contains(t) || (!ReferenceEquals(o, null) && o == null))
				{
					tweens.Remove(t);
					continue;
				}
				t.elapsed += t.parms.updateType == UpdateType.TimeScaleIndependentUpdate ? realDelta : Time.deltaTime;
				float f = t.duration > 0f ? Mathf.Min(t.elapsed / t.duration, 1f) : 1f;
				if (f >= 1f)
				{
					tweens.Remove(t);
				}
				Apply(t, f);
			}
		}
	}
}
