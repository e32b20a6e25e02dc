// Stand-in for the Unity engine: plain physics. Rigidbodies move by their velocity (no gravity, mass
// 1); at each step a body's velocity first turns to its heading about the vertical axis, keeping its
// speed and whether it runs forward or backward, as wheels gripping the road would; colliders are
// boxes around their object's position; overlaps send the trigger and collision messages; nothing
// is pushed apart.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	[Flags]
	public enum RigidbodyConstraints {
		FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void AddForce(Vector3 force) { velocity = velocity + force * Physics.Step; }
	}

	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal Rigidbody Body {
			get {
				for (Transform t = transform; t != null; t = t.parentT) {
					Rigidbody body = t.gameObject.rigidbody;
					if (body)
						return body;
				}
				return null;
			}
		}
		internal bool Overlaps(Collider other) {
			Vector3 a = transform.position, b = other.transform.position;
			for (int i = 0; i < 3; i++)
				if (Math.Abs(a[i] - b[i]) * 2 >= size[i] + other.size[i])
					return false;
			return true;
		}
	}

	public class Collision {
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
	}

	public static class Physics {
		internal const float Step = 0.02f;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> triggered = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders { get { return EngineHost.Live.SelectMany(o => o.components.OfType<Collider>()); } }

		// The nearest box that the ray crosses within maxDistance, leaving out a box that holds the origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = maxDistance;
			foreach (Collider c in Colliders) {
				Vector3 p = c.transform.position;
				float enter = 0, exit = float.MaxValue;
				bool inside = true;
				for (int i = 0; i < 3 && enter <= exit; i++) {
					float o = origin[i] - p[i], half = c.size[i] / 2;
					inside &= Math.Abs(o) < half;
					if (Math.Abs(d[i]) < 1E-06f) {
						if (Math.Abs(o) > half)
							exit = -1;
						continue;
					}
					float t1 = (-half - o) / d[i], t2 = (half - o) / d[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (!inside && enter <= exit && enter <= nearest) {
					nearest = enter;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}

		internal static void Simulate() {
			foreach (Rigidbody rb in EngineHost.Live.Select(o => o.rigidbody).Where(r => r).ToArray()) {
				Vector3 heading = Quaternion.Euler(0, rb.transform.eulerAngles.y, 0) * Vector3.forward, v = rb.velocity;
				float flat = (float)Math.Sqrt(v.x * v.x + v.z * v.z);
				if (v.x * heading.x + v.z * heading.z < 0)
					flat = -flat;
				rb.velocity = new Vector3(heading.x * flat, v.y, heading.z * flat);
				Vector3 move = rb.velocity * Step;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) move.x = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) move.y = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) move.z = 0;
				rb.position = rb.position + move;
			}
			var all = Colliders.Select(c => (c, body: c.Body)).ToArray();
			var nowTouching = new HashSet<(Collider, Collider)>();
			var nowTriggered = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++) {
					var (a, b) = (all[i], all[j]);
					// Equal bodies are one body, or none: a destroyed or missing one compares as null.
					if (a.body == b.body || !a.c.Overlaps(b.c))
						continue;
					var pair = (a.c, b.c);
					if (a.c.isTrigger || b.c.isTrigger) {
						nowTriggered.Add(pair);
						if (!triggered.Contains(pair))
							Tell(pair, "OnTriggerEnter");
					} else {
						nowTouching.Add(pair);
						Tell(pair, touching.Contains(pair) ? "OnCollisionStay" : "OnCollisionEnter");
					}
				}
			foreach (var pair in touching.Where(p => !nowTouching.Contains(p) && p.Item1 && p.Item2))
				Tell(pair, "OnCollisionExit");
			touching = nowTouching;
			triggered = nowTriggered;
		}

		static void Tell((Collider a, Collider b) pair, string message) {
			bool trigger = message == "OnTriggerEnter";
			EngineHost.Send(pair.a.gameObject, message, trigger ? pair.b : new Collision { gameObject = pair.b.gameObject });
			EngineHost.Send(pair.b.gameObject, message, trigger ? pair.a : new Collision { gameObject = pair.a.gameObject });
		}

		internal static void Clear() {
			touching.Clear();
			triggered.Clear();
		}
	}
}
