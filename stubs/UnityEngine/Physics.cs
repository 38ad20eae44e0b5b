// Part of a stand-in for the Unity engine: physics queries and contacts over axis-aligned boxes,
// each the box that holds a collider turned with its object.
// Nothing moves by physics; contacts only send their messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint(float distance)
		{
			return origin + direction * distance;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public sealed class Collision
	{
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset()
		{
			ignored.Clear();
			touching.Clear();
		}

		static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (GameObject go in Host.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider collider && collider.enabled)
							list.Add(collider);
			return list;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray, out hitInfo, distance, ~0);
		}

		// The nearest box that the ray enters within the distance, on a layer of the mask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float t = Enter(ray.origin, ray.direction, c.min, c.max);
				if (t >= 0 && t <= distance && t < hitInfo.distance)
					hitInfo = new RaycastHit { point = ray.GetPoint(t), distance = t, collider = c };
			}
			return hitInfo.collider != null;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float length = (end - start).magnitude;
			return length > 0 && Raycast(new Ray(start, end - start), out hitInfo, length);
		}

		// Slab test: the distance at which the ray enters the box, or -1.
		static float Enter(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
				float d = axis == 0 ? direction.x : axis == 1 ? direction.y : direction.z;
				float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
				float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
				if (Math.Abs(d) < 1e-9f)
				{
					if (o < lo || o > hi)
						return -1;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0 ? near : -1;
		}

		// The colliders whose box comes within the radius of the point.
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			var found = new List<Collider>();
			foreach (Collider c in Colliders())
			{
				Vector3 min = c.min, max = c.max;
				Vector3 nearest = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
				if ((nearest - position).sqrMagnitude <= radius * radius)
					found.Add(c);
			}
			return found.ToArray();
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		// Runs after FixedUpdate: each overlapping pair with a Rigidbody on at least one side
		// gets its enter message when it starts to touch, and triggers a stay message each frame.
		internal static void Step()
		{
			List<Collider> colliders = Colliders();
			var bodies = new Dictionary<Collider, Rigidbody>();
			foreach (Collider c in colliders)
			{
				Rigidbody body = c.attachedRigidbody;
				if (body != null)
					bodies[c] = body;
			}
			var now = new HashSet<(Collider, Collider)>();
			var messages = new List<(Collider, Collider, bool)>();
			foreach (var pair in bodies)
			{
				Collider a = pair.Key;
				foreach (Collider b in colliders)
				{
					if (a == b || bodies.TryGetValue(b, out Rigidbody other) && (other == pair.Value || b.GetHashCode() < a.GetHashCode()))
						continue;
					if (ignored.Contains((a, b)) || !Overlap(a, b))
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)) && !touching.Contains((b, a)))
						messages.Add((a, b, true));
					else if (a.isTrigger || b.isTrigger)
						messages.Add((a, b, false));
				}
			}
			touching = now;
			// A trigger's first frame of contact gets both its enter and its stay message.
			foreach (var (a, b, enter) in messages)
			{
				Contact(a, b, enter);
				Contact(b, a, enter);
				if (enter && (a.isTrigger || b.isTrigger))
				{
					Contact(a, b, false);
					Contact(b, a, false);
				}
			}
		}

		static void Contact(Collider self, Collider other, bool enter)
		{
			bool trigger = self.isTrigger || other.isTrigger;
			string method = trigger ? (enter ? "OnTriggerEnter" : "OnTriggerStay") : "OnCollisionEnter";
			object argument = trigger ? other : new Collision { collider = other };
			if (!trigger && !enter)
				return;
			var targets = new List<GameObject> { self.gameObject };
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject)
				targets.Add(body.gameObject);
			foreach (GameObject go in targets)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour)
						Host.Call(c, method, argument);
		}
	}
}
