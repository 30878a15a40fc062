// Stand-in for the Unity engine: Transform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTf;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 localPos = Vector3.zero;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 scale = Vector3.one;

		public Transform parent
		{
			get { return parentTf; }
			set
			{
				if (ReferenceEquals(value, parentTf))
				{
					return;
				}
				bool was = go.activeInHierarchy;
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				if (parentTf != null)
				{
					parentTf.children.Remove(this);
				}
				parentTf = value;
				if (value != null)
				{
					value.children.Add(this);
					if (value.go.isAsset)
					{
						Engine.MakeAsset(go);
					}
				}
				position = p;
				rotation = r;
				Vector3 ps = value != null ? value.lossyScale : Vector3.one;
				scale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
				if (was != go.activeInHierarchy)
				{
					Engine.ActivationChanged(go, !was);
				}
			}
		}

		static float Div(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentTf != null)
				{
					t = t.parentTf;
				}
				return t;
			}
		}

		public Vector3 localPosition
		{
			get { return localPos; }
			set { localPos = value; }
		}

		public Quaternion localRotation
		{
			get { return localRot; }
			set { localRot = value; }
		}

		public Vector3 localScale
		{
			get { return scale; }
			set { scale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRot.eulerAngles; }
			set { localRot = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return parentTf != null ? parentTf.TransformPoint(localPos) : localPos; }
			set { localPos = parentTf != null ? parentTf.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return parentTf != null ? parentTf.rotation * localRot : localRot; }
			set { localRot = parentTf != null ? Quaternion.Inverse(parentTf.rotation) * value : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return parentTf != null ? Vector3.Scale(parentTf.lossyScale, scale) : scale; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value, Vector3.up); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
			set
			{
				Vector3 axis = Vector3.Cross(Vector3.up, value);
				float angle = (float)System.Math.Acos(Mathf.Clamp(Vector3.Dot(Vector3.up, value.normalized), -1f, 1f)) * Mathf.Rad2Deg;
				rotation = Quaternion.AngleAxis(angle, axis.sqrMagnitude > 1E-12f ? axis : Vector3.right);
			}
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 r = localRot * Vector3.Scale(scale, p) + localPos;
			return parentTf != null ? parentTf.TransformPoint(r) : r;
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentTf != null)
			{
				p = parentTf.InverseTransformPoint(p);
			}
			p = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(Div(p.x, scale.x), Div(p.y, scale.y), Div(p.z, scale.z));
		}

		public Vector3 TransformDirection(Vector3 d)
		{
			return rotation * d;
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
				{
					if (c.go.name == part)
					{
						next = c;
						break;
					}
				}
				if (next == null)
				{
					return null;
				}
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
