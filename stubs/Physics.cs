// Stand-in for Unity's colliders and physics queries: world bounds, RaycastAll against active
// colliders, and the trigger messages (OnTriggerStay while overlapping, OnTriggerExit when it ends).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField] private bool colliderEnabled = true;
		[SerializeField] private bool trigger;

		public bool enabled { get { return colliderEnabled; } set { colliderEnabled = value; } }
		public bool isTrigger { get { return trigger; } set { trigger = value; } }

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		internal bool IsActive { get { return IsAlive && colliderEnabled && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		[SerializeField] private Vector3 boxCenter = Vector3.zero;
		[SerializeField] private Vector3 boxSize = Vector3.one;

		public Vector3 center { get { return boxCenter; } set { boxCenter = value; } }
		public Vector3 size { get { return boxSize; } set { boxSize = value; } }

		/// <summary>
		/// Empty for a disabled collider or an inactive object, as in Unity.
		/// </summary>
		public override Bounds bounds
		{
			get
			{
				if (!IsActive) return new Bounds(Vector3.zero, Vector3.zero);
				Vector3 half = boxSize * 0.5f;
				Bounds result = new Bounds(transform.TransformPoint(boxCenter), Vector3.zero);
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
					result.Encapsulate(transform.TransformPoint(boxCenter + corner));
				}
				return result;
			}
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		private static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();

		public static RaycastHit[] RaycastAll(Ray ray)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider collider in ActiveColliders())
			{
				float distance;
				// The ray is tested against the collider's axis-aligned world bounds, so a rotated
				// box is hit wherever its enclosing box is, where Unity tests the collider's own
				// shape.
				if (Intersect(ray, collider.bounds, out distance))
				{
					RaycastHit hit = new RaycastHit();
					hit.collider = collider;
					hit.distance = distance;
					hits.Add(hit);
				}
			}
			return hits.ToArray();
		}

		private static List<Collider> ActiveColliders()
		{
			List<Collider> result = new List<Collider>();
			foreach (GameObject go in World.objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Collider collider in go.GetComponents<Collider>())
				{
					if (collider.enabled) result.Add(collider);
				}
			}
			return result;
		}

		/// <summary>
		/// Slab test; a ray that starts inside a box does not hit it, as in Unity.
		/// </summary>
		private static bool Intersect(Ray ray, Bounds bounds, out float distance)
		{
			float tMin = 0f, tMax = float.MaxValue;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { bounds.min.x, bounds.min.y, bounds.min.z };
			float[] hi = { bounds.max.x, bounds.max.y, bounds.max.z };
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(direction[i]) < 1e-9f)
				{
					if (origin[i] < lo[i] || origin[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - origin[i]) / direction[i];
				float t2 = (hi[i] - origin[i]) / direction[i];
				tMin = Math.Max(tMin, Math.Min(t1, t2));
				tMax = Math.Min(tMax, Math.Max(t1, t2));
				if (tMin > tMax) return false;
			}
			if (bounds.Contains(ray.origin)) return false;
			distance = tMin;
			return true;
		}

		/// <summary>
		/// Run once a frame by the host: every trigger collider that overlaps another collider sends
		/// OnTriggerStay to both objects; a pair that stops overlapping sends OnTriggerExit.
		/// </summary>
		internal static void StepTriggers()
		{
			List<Collider> colliders = ActiveColliders();
			List<Bounds> bounds = colliders.ConvertAll(c => c.bounds);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			// Unlike Unity, no Rigidbody is needed on either collider for a pair to get trigger
			// messages, and overlap is judged on axis-aligned bounds rather than collider shapes.
			for (int i = 0; i < colliders.Count; i++)
			{
				if (!colliders[i].isTrigger) continue;
				for (int j = 0; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (b.isTrigger && j < i)) continue;
					if (bounds[i].Intersects(bounds[j])) now.Add((a, b));
				}
			}
			// A pair that starts overlapping gets OnTriggerStay at once; OnTriggerEnter, which
			// Unity sends first, is never sent here.
			foreach ((Collider, Collider) pair in now)
			{
				Notify(pair.Item1, pair.Item2, "OnTriggerStay");
			}
			foreach ((Collider, Collider) pair in overlapping)
			{
				if (!now.Contains(pair)) Notify(pair.Item1, pair.Item2, "OnTriggerExit");
			}
			overlapping = now;
		}

		private static void Notify(Collider a, Collider b, string message)
		{
			if (a.IsActive && b.IsAlive) a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
			if (b.IsActive && a.IsAlive) b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
		}

		internal static void Reset() { overlapping.Clear(); }
	}
}
