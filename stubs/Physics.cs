// Stand-in of Unity's physics: colliders as world-space axis-aligned bounds, contacts and particle collisions each fixed step, Raycast, OverlapSphere, Rigidbody.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
		public bool Intersects (Bounds b) => min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint (float distance) => origin + direction * distance;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform => collider is null ? null : collider.transform;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool isTrigger;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; !(t is null); t = t.par) {
					Rigidbody r = t.go.GetComponent<Rigidbody> ();
					if (!(r is null)) return r;
				}
				return null;
			}
		}
		internal virtual Vector3 LocalCenter => Vector3.zero;
		internal virtual Vector3 Extents (Vector3 scale) => Vector3.zero;
		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				s = new Vector3 (Math.Abs (s.x), Math.Abs (s.y), Math.Abs (s.z));
				return new Bounds (transform.position + Vector3.Scale (LocalCenter, transform.lossyScale), Extents (s) * 2f);
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Vector3 LocalCenter => center;
		internal override Vector3 Extents (Vector3 scale) => Vector3.Scale (size, scale) * 0.5f;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 LocalCenter => center;
		/// <summary>
		/// The sphere counts as its bounding cube here, so contacts, raycasts and overlaps also
		/// reach its corners; Unity tests the real sphere.
		/// </summary>
		internal override Vector3 Extents (Vector3 s) => Vector3.one * (radius * Math.Max (s.x, Math.Max (s.y, s.z)));
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		public bool isGrounded { get; private set; }
		internal override Vector3 LocalCenter => center;
		internal override Vector3 Extents (Vector3 s) => new Vector3 (radius * s.x, Math.Max (height * 0.5f, radius) * s.y, radius * s.z);

		// Moves freely, except that a downward move stops on top of a solid collider it was above.
		public CollisionFlags Move (Vector3 motion)
		{
			// Horizontal motion passes through anything here and only a downward move is resolved;
			// Unity's controller stops and slides on colliders in every direction.
			Transform t = transform;
			t.position += new Vector3 (motion.x, 0, motion.z);
			float bottom = bounds.min.y;
			t.position += new Vector3 (0, motion.y, 0);
			isGrounded = false;
			if (motion.y < 0) {
				foreach (Collider c in Physics.Active ()) {
					if (c.isTrigger || ReferenceEquals (c.go, go) || !bounds.Intersects (c.bounds) || bottom < c.bounds.max.y - 0.01f) continue;
					t.position += new Vector3 (0, c.bounds.max.y - bounds.min.y, 0);
					isGrounded = true;
				}
			}
			return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true, isKinematic;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		/// <summary>
		/// Moves the body at once; Unity applies MovePosition during the next physics step.
		/// </summary>
		public void MovePosition (Vector3 position) => transform.position = position;
		public void MoveRotation (Quaternion rot) => transform.rotation = rot;
	}

	public static class Physics
	{
		static Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool> ();
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)> ();

		static (Collider, Collider) Key (Collider a, Collider b) => a.id < b.id ? (a, b) : (b, a);
		internal static void Clear ()
		{
			contacts.Clear ();
			ignored.Clear ();
		}
		internal static List<Collider> Active () =>
			StandIn.all.OfType<Collider> ().Where (c => c.enabled && !c.destroyed && !c.go.isAsset && c.go.activeInHierarchy).ToList ();

		public static void IgnoreCollision (Collider collider1, Collider collider2, bool ignore = true)
		{
			if (ignore) ignored.Add (Key (collider1, collider2)); else ignored.Remove (Key (collider1, collider2));
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity) =>
			Raycast (new Ray (origin, direction), out hitInfo, maxDistance);

		// The nearest collider bounds the ray enters (a ray starting inside a collider misses it).
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
		{
			hitInfo = default (RaycastHit);
			float best = maxDistance;
			foreach (Collider c in Active ()) {
				float near = Enter (c.bounds, ray);
				if (near < 0 || near > best) continue;
				best = near;
				hitInfo = new RaycastHit { point = ray.GetPoint (near), distance = near, collider = c };
			}
			return !(hitInfo.collider is null);
		}

		// How far along the ray it enters the bounds: infinity when it misses, below 0 when it starts inside.
		static float Enter (Bounds b, Ray ray)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z, d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
				float lo = i == 0 ? b.min.x : i == 1 ? b.min.y : b.min.z, hi = i == 0 ? b.max.x : i == 1 ? b.max.y : b.max.z;
				if (Math.Abs (d) < 1e-9f) {
					if (o < lo || o > hi) return float.PositiveInfinity;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
				if (near > far) return float.PositiveInfinity;
			}
			return near;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius) => Active ().Where (c => {
			Bounds b = c.bounds;
			Vector3 p = new Vector3 (Mathf.Clamp (position.x, b.min.x, b.max.x), Mathf.Clamp (position.y, b.min.y, b.max.y), Mathf.Clamp (position.z, b.min.z, b.max.z));
			return (p - position).sqrMagnitude <= radius * radius;
		}).ToArray ();

		// One fixed step: moves non-kinematic bodies by their velocity, then starts, keeps and ends contacts.
		internal static void Step ()
		{
			foreach (Rigidbody r in StandIn.all.OfType<Rigidbody> ().ToList ()) {
				// Only velocity moves a body here: no gravity even with useGravity set, no drag
				// and no push from collisions, all of which Unity's physics adds.
				if (!r.isKinematic && r.velocity != Vector3.zero && !r.go.isAsset && r.go.activeInHierarchy) r.transform.position += r.velocity * Time.deltaTime;
			}
			List<Collider> cs = Active ();
			Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool> ();
			for (int i = 0; i < cs.Count; i++) {
				for (int j = i + 1; j < cs.Count; j++) {
					Collider a = cs [i], b = cs [j];
					Rigidbody ra = a.attachedRigidbody;
					if (ReferenceEquals (a.go, b.go) || (!(ra is null) && ReferenceEquals (ra, b.attachedRigidbody))) continue;
					// Any two overlapping colliders make a contact here; Unity sends trigger
					// messages only when one of them has a rigidbody and collision messages only
					// when one has a non-kinematic rigidbody.
					if (!ignored.Contains (Key (a, b)) && a.bounds.Intersects (b.bounds)) now [Key (a, b)] = a.isTrigger || b.isTrigger;
				}
			}
			Dictionary<(Collider, Collider), bool> before = contacts;
			contacts = now;
			foreach (KeyValuePair<(Collider, Collider), bool> k in now) Message (k.Key, k.Value, before.ContainsKey (k.Key) ? "Stay" : "Enter");
			foreach (KeyValuePair<(Collider, Collider), bool> k in before) if (!now.ContainsKey (k.Key)) Message (k.Key, k.Value, "Exit");
			// A playing particle system, to its own object: each collider its particles reach ahead of it.
			foreach (ParticleSystem p in StandIn.all.OfType<ParticleSystem> ().ToList ()) {
				if (!p.isPlaying || p.destroyed || p.go.isAsset || !p.go.activeInHierarchy) continue;
				foreach (Collider c in Active ()) {
					float near = Enter (c.bounds, new Ray (p.transform.position, p.transform.forward));
					if (near >= 0 && near <= p.startSpeed * p.startLifetime) StandIn.Message (p.go, "OnParticleCollision", c.gameObject, true);
				}
			}
		}

		static void Message ((Collider a, Collider b) pair, bool trigger, string phase)
		{
			Deliver (pair.a, pair.b, trigger, phase);
			Deliver (pair.b, pair.a, trigger, phase);
		}

		// To the collider's object and, when its rigidbody sits on an ancestor, to that object too.
		static void Deliver (Collider self, Collider other, bool trigger, string phase)
		{
			if (self.destroyed) return;
			object arg = trigger ? (object)other : new Collision { collider = other };
			string name = (trigger ? "OnTrigger" : "OnCollision") + phase;
			StandIn.Message (self.go, name, arg, true);
			Rigidbody r = self.attachedRigidbody;
			if (!(r is null) && !ReferenceEquals (r.go, self.go)) StandIn.Message (r.go, name, arg, true);
		}
	}
}
