// Stand-in for the Unity engine: colliders, Rigidbody, CharacterController, collision data and Physics.
using System;

namespace UnityEngine
{
	public enum CollisionFlags
	{
		None = 0,
		Below = 4
	}

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeRotation = 112
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Bounds b = bounds;
			Vector3 min = b.min;
			Vector3 max = b.max;
			return new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public sealed class BoxCollider : Collider
	{
	}

	public sealed class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public sealed class CharacterController : Collider
	{
		public float height = 2f;
		public Vector3 center;
		[NonSerialized] Vector3 lastVelocity;

		public Vector3 velocity
		{
			get { return lastVelocity; }
		}

		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 from = transform.position;
			Vector3 to = from + motion;
			CollisionFlags flags = CollisionFlags.None;
			foreach (GameObject go in Engine.SceneObjects())
			{
				BoxCollider box = go.activeInHierarchy ? go.GetComponent<BoxCollider>() : null;
				if (box != null && box.enabled && !box.isTrigger && !Within(go.transform))
				{
					Vector3 a = go.transform.InverseTransformPoint(from);
					Vector3 b = go.transform.InverseTransformPoint(to);
					if (Mathf.Abs(b.x) <= 0.5f && Mathf.Abs(b.z) <= 0.5f && a.y >= 0.499f && b.y <= 0.501f)
					{
						to = go.transform.TransformPoint(new Vector3(b.x, 0.5f, b.z));
						flags = CollisionFlags.Below;
					}
				}
			}
			transform.position = to;
			lastVelocity = Time.deltaTime > 0f ? (to - from) / Time.deltaTime : Vector3.zero;
			return flags;
		}

		bool Within(Transform t)
		{
			for (; t != null; t = t.parent)
			{
				if (t == transform)
				{
					return true;
				}
			}
			return false;
		}
	}

	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
		}
	}

	public class ControllerColliderHit
	{
		public CharacterController controller;
		public Collider collider;
		public Vector3 point;
		public Vector3 moveDirection;

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			return new RaycastHit[0];
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return new Collider[0];
		}
	}
}
