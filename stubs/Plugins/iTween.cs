// Stand-in for iTween.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeOutQuad,
		easeOutExpo,
		easeOutElastic
	}

	bool scaling;
	bool isFrom;
	bool isLocal;
	bool ignoreTimeScale;
	bool started;
	bool stopped;
	float time = 1f;
	float delay;
	float elapsed;
	float lastRealtime;
	EaseType easeType = EaseType.easeOutExpo;
	string onComplete;
	Vector3 from;
	Vector3 to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false, false, "position");
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true, false, "scale");
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Launch(target, args, true, true, "scale");
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>())
		{
			if (!t.stopped)
			{
				t.stopped = true;
				Destroy(t);
			}
		}
	}

	static void Launch(GameObject target, Hashtable args, bool scaling, bool isFrom, string key)
	{
		iTween t = target.AddComponent<iTween>();
		t.scaling = scaling;
		t.isFrom = isFrom;
		t.to = (Vector3)args[key];
		t.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		t.ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		if (args.ContainsKey("time"))
		{
			t.time = Convert.ToSingle(args["time"]);
		}
		if (args.ContainsKey("delay"))
		{
			t.delay = Convert.ToSingle(args["delay"]);
		}
		if (args.ContainsKey("easetype"))
		{
			t.easeType = (EaseType)args["easetype"];
		}
		t.onComplete = args["oncomplete"] as string;
		t.lastRealtime = Time.realtimeSinceStartup;
		if (t.delay <= 0f)
		{
			t.Begin();
		}
	}

	Vector3 Current
	{
		get { return scaling ? transform.localScale : isLocal ? transform.localPosition : transform.position; }
		set
		{
			if (scaling)
			{
				transform.localScale = value;
			}
			else if (isLocal)
			{
				transform.localPosition = value;
			}
			else
			{
				transform.position = value;
			}
		}
	}

	void Begin()
	{
		started = true;
		from = Current;
		if (isFrom)
		{
			Vector3 v = from;
			from = to;
			to = v;
			Current = from;
		}
	}

	void Update()
	{
		if (stopped)
		{
			return;
		}
		float realDelta = Mathf.Max(0f, Time.realtimeSinceStartup - lastRealtime);
		lastRealtime = Time.realtimeSinceStartup;
		elapsed += ignoreTimeScale ? realDelta : Time.deltaTime;
		if (!started)
		{
			if (elapsed < delay)
			{
				return;
			}
			elapsed -= delay;
			Begin();
		}
		float f = time > 0f ? Mathf.Min(elapsed / time, 1f) : 1f;
		Current = f >= 1f ? to : from + (to - from) * Ease(f);
		if (f >= 1f)
		{
			stopped = true;
			Destroy(this);
			if (onComplete != null)
			{
				gameObject.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	float Ease(float t)
	{
		if (easeType == EaseType.easeOutQuad)
		{
			return t * (2f - t);
		}
		if (easeType == EaseType.easeOutElastic)
		{
			return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * (2f * Mathf.PI) / 0.3f) + 1f;
		}
		return 1f - Mathf.Pow(2f, -10f * t);
	}

	public static float PathLength(Vector3[] path)
	{
		Vector3[] pts = ControlPoints(path);
		int samples = path.Length * 20;
		float length = 0f;
		Vector3 prev = Interp(pts, 0f);
		for (int i = 1; i <= samples; i++)
		{
			Vector3 p = Interp(pts, (float)i / samples);
			length += (p - prev).magnitude;
			prev = p;
		}
		return length;
	}

	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		return Interp(ControlPoints(path), percent);
	}

	static Vector3[] ControlPoints(Vector3[] path)
	{
		int n = path.Length;
		Vector3[] pts = new Vector3[n + 2];
		Array.Copy(path, 0, pts, 1, n);
		pts[0] = path[0] + (path[0] - path[1]);
		pts[n + 1] = path[n - 1] + (path[n - 1] - path[n - 2]);
		return pts;
	}

	static Vector3 Interp(Vector3[] pts, float t)
	{
		int sections = pts.Length - 3;
		int i = Mathf.Min(Mathf.FloorToInt(t * sections), sections - 1);
		float u = t * sections - i;
		Vector3 a = pts[i];
		Vector3 b = pts[i + 1];
		Vector3 c = pts[i + 2];
		Vector3 d = pts[i + 3];
		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (c - a) * u + 2f * b);
	}
}
