// Stand-in for Unity's physics, kept plain: colliders with world bounds, trigger enter/stay/exit by overlapping
// bounds each fixed step, CharacterController moves, Raycast against bounds, and NavMeshAgent walking straight.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		protected virtual Vector3 LocalSize => Vector3.one;
		/// <summary>World axis-aligned bounds: the box around the local box scaled, turned and moved with the transform.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 size = Vector3.zero, local = Vector3.Scale(LocalSize, transform.lossyScale);
				foreach (Vector3 axis in new[] { new Vector3(local.x, 0f, 0f), new Vector3(0f, local.y, 0f), new Vector3(0f, 0f, local.z) })
				{
					Vector3 w = transform.rotation * axis;
					size += new Vector3(Math.Abs(w.x), Math.Abs(w.y), Math.Abs(w.z));
				}
				return new Bounds(transform.TransformPoint(center), size);
			}
		}
		internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;
	}
	public partial class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		protected override Vector3 LocalSize => size;
	}
	public partial class SphereCollider : Collider
	{
		public float radius = 0.5f;
		protected override Vector3 LocalSize => Vector3.one * radius * 2f;
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public partial class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2f;
		protected override Vector3 LocalSize => new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f);
		/// <summary>
		/// The full motion is always applied, with Below as the only reported contact, in this
		/// stub, unlike Unity, which stops at colliders and reports the contacts that really
		/// occurred.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			if (!enabled) return CollisionFlags.None;
			transform.position += motion;
			return CollisionFlags.Below;
		}
		/// <summary>
		/// This stub drops the vertical part and returns true, unlike Unity, which applies gravity
		/// and returns whether the controller is grounded.
		/// </summary>
		public bool SimpleMove(Vector3 speed)
		{
			Move(new Vector3(speed.x, 0f, speed.z) * Time.deltaTime);
			return true;
		}
	}

	public partial class Rigidbody : Component { }

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static partial class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		public const int DefaultRaycastLayers = -5;

		static IEnumerable<Collider> Colliders() => PlayerLoop.Live().Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live);

		static bool Moves(Collider c) => c is CharacterController || c.GetComponentInParent<Rigidbody>() != null || c.GetComponentInParent<CharacterController>() != null;

		// Each fixed step: trigger messages to both objects where a trigger overlaps another collider and one of them moves.
		internal static void Simulate()
		{
			Collider[] all = Colliders().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all.Where(Moves))
				foreach (Collider b in all)
				{
					if (a == b || !(a.isTrigger || b.isTrigger) || a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform)) continue;
					var pair = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
					if (now.Contains(pair) || !a.bounds.Intersects(b.bounds)) continue;
					now.Add(pair);
				}
			foreach (var (a, b) in now)
			{
				string msg = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Send(a, b, msg);
			}
			foreach (var (a, b) in touching.ToArray())
				if (!now.Contains((a, b)) && a && b) Send(a, b, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Send(Collider a, Collider b, string msg)
		{
			if (a.Live && b.Live) a.gameObject.SendMessage(msg, b, SendMessageOptions.DontRequireReceiver);
			if (a.Live && b.Live) b.gameObject.SendMessage(msg, a, SendMessageOptions.DontRequireReceiver);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hit = default;
			bool found = false;
			Vector3 d = direction.normalized;
			foreach (Collider c in Colliders())
			{
				// A ray that starts inside a collider does not hit it.
				if (((1 << c.gameObject.layer) & layerMask) == 0 || c.bounds.Contains(origin)) continue;
				if (RayBox(origin, d, c.bounds, out float t) && t <= maxDistance && (!found || t < hit.distance))
				{
					hit = new RaycastHit { collider = c, point = origin + d * t, distance = t };
					found = true;
				}
			}
			return found;
		}

		static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float t)
		{
			float tmin = 0f, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < b.min[i] || o[i] > b.max[i]) { t = 0; return false; } continue; }
				float t1 = (b.min[i] - o[i]) / d[i], t2 = (b.max[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			t = tmin;
			return tmin <= tmax;
		}
	}

	/// <summary>Walks straight to its destination at its speed.</summary>
	public partial class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, angularSpeed = 120f, stoppingDistance;
		Vector3? target;
		public Vector3 velocity { get; private set; }
		public bool hasPath => target.HasValue && remainingDistance > stoppingDistance;
		public float remainingDistance => target.HasValue ? Vector3.Distance(Flat(transform.position), Flat(target.Value)) : 0f;
		static Vector3 Flat(Vector3 v) => new Vector3(v.x, 0f, v.z);
		public bool SetDestination(Vector3 t) { target = t; return true; }
		void Update()
		{
			velocity = Vector3.zero;
			if (!target.HasValue || remainingDistance <= stoppingDistance) return;
			Vector3 to = Flat(target.Value) - Flat(transform.position);
			Vector3 step = Vector3.MoveTowards(Vector3.zero, to, speed * Time.deltaTime);
			transform.position += step;
			// The agent faces its heading at once in this stub, ignoring angularSpeed, unlike
			// Unity, which turns at angularSpeed degrees per second.
			if (to.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(to);
			velocity = Time.deltaTime > 0f ? step / Time.deltaTime : Vector3.zero;
		}
	}
}
