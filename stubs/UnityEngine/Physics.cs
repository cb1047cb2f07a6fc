// Stand-in for the Unity engine: plain physics without rotation or gravity. Bodies move by their
// velocity, triggers report what enters and leaves them, and solid colliders that touch bounce
// apart as an elastic collision. Colliders are axis-aligned spheres and boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody : Component {
		internal static readonly List<Rigidbody> all = new List<Rigidbody>();
		public Vector3 velocity, angularVelocity;
		public float mass = 1;

		public Rigidbody() { all.Add(this); }

		public Vector3 position { get => transform.position; set => transform.position = value; }

		// a force over one physics step, weaker with distance, lifted as if the centre were lower by upwardsModifier
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) {
			float distance = Vector3.Distance(position, explosionPosition);
			if (distance > explosionRadius) return;
			Vector3 direction = (position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
			velocity += direction * (explosionForce * (1 - distance / explosionRadius) / mass * Time.deltaTime);
		}
	}

	public class Collider : Component {
		internal static readonly List<Collider> all = new List<Collider>();
		public bool isTrigger;
		public Vector3 center;

		public Collider() { all.Add(this); }

		internal Vector3 worldCenter => transform.position + center;
		internal Rigidbody body => GetComponent<Rigidbody>();
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
		internal Vector3 min => worldCenter - size / 2;
		internal Vector3 max => worldCenter + size / 2;
	}

	public class Collision {
		public Collider collider;
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics {
		static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Hits every layer, while Unity's default mask leaves out the Ignore Raycast layer.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, ~0);

		// the nearest hit within maxDistance on the layers of layerMask; colliders that hold the origin are not hit
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			float nearest = maxDistance;
			foreach (var c in Collider.all.Where(c => c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0)) {
				float t = Distance(c, origin, direction);
				if (t >= 0 && t <= nearest) {
					nearest = t;
					hitInfo = new RaycastHit { point = origin + direction * t, collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		static float Distance(Collider c, Vector3 origin, Vector3 direction) {
			if (c is SphereCollider s) {
				Vector3 o = origin - s.worldCenter;
				float b = Vector3.Dot(o, direction), inside = Vector3.Dot(o, o) - s.radius * s.radius, d = b * b - inside;
				return inside <= 0 || d < 0 ? -1 : -b - Mathf.Sqrt(d);
			}
			var box = (BoxCollider)c;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float o = Axis(origin, i), dir = Axis(direction, i), lo = Axis(box.min, i), hi = Axis(box.max, i);
				if (dir == 0) {
					if (o < lo || o > hi) return -1;
					continue;
				}
				float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near > far || near < 0 ? -1 : near;
		}

		static float Axis(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;

		// one step: bodies move, then each pair with a body is checked for triggers and contacts
		internal static void Step(float deltaTime) {
			foreach (var body in Rigidbody.all.Where(b => b.gameObject.activeInHierarchy)) body.position += body.velocity * deltaTime;
			contacts.RemoveWhere(p => !p.Item1.gameObject.activeInHierarchy || !p.Item2.gameObject.activeInHierarchy);
			var active = Collider.all.Where(c => c.gameObject.activeInHierarchy).ToList();
			for (int i = 0; i < active.Count; i++) {
				for (int j = i + 1; j < active.Count; j++) {
					Collider a = active[i], b = active[j];
					if (a.gameObject == b.gameObject || (a.body == null && b.body == null)) continue;
					if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
					bool touching = Overlap(a, b, out Vector3 normal);
					bool began = touching && contacts.Add((a, b)), ended = !touching && contacts.Remove((a, b));
					// Only OnTriggerEnter, OnTriggerExit and OnCollisionEnter are sent; Unity also
					// sends OnTriggerStay, OnCollisionStay and OnCollisionExit.
					if (a.isTrigger || b.isTrigger) {
						if (began || ended) Tell(a, b, began ? "OnTriggerEnter" : "OnTriggerExit", x => x);
					} else if (touching) {
						Bounce(a.body, b.body, normal);
						if (began) Tell(a, b, "OnCollisionEnter", x => new Collision { collider = x });
					}
				}
			}
		}

		static void Tell(Collider a, Collider b, string message, Func<Collider, object> about) {
			foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) s.Send(message, about(b));
			foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) s.Send(message, about(a));
		}

		// elastic along the normal, from a to b, if they are closing; a collider without a body does not move
		static void Bounce(Rigidbody a, Rigidbody b, Vector3 normal) {
			float inverseA = a == null ? 0 : 1 / a.mass, inverseB = b == null ? 0 : 1 / b.mass;
			float closing = Vector3.Dot((b?.velocity ?? Vector3.zero) - (a?.velocity ?? Vector3.zero), normal);
			if (closing >= 0) return;
			float impulse = 2 * closing / (inverseA + inverseB);
			if (a != null) a.velocity += normal * (impulse * inverseA);
			if (b != null) b.velocity -= normal * (impulse * inverseB);
		}

		// whether two colliders overlap, and the direction from a to b
		static bool Overlap(Collider a, Collider b, out Vector3 normal) {
			if (a is SphereCollider sa && b is SphereCollider sb) {
				Vector3 d = sb.worldCenter - sa.worldCenter;
				normal = d.magnitude > 0 ? d.normalized : Vector3.up;
				return d.magnitude < sa.radius + sb.radius;
			}
			if (a is BoxCollider ba && b is BoxCollider bb) {
				Vector3 d = bb.worldCenter - ba.worldCenter;
				normal = Vector3.zero;
				float least = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float o = Math.Min(Axis(ba.max, i), Axis(bb.max, i)) - Math.Max(Axis(ba.min, i), Axis(bb.min, i));
					if (o <= 0) return false;
					if (o < least) {
						least = o;
						normal = new Vector3(i == 0 ? Math.Sign(Axis(d, 0)) : 0, i == 1 ? Math.Sign(Axis(d, 1)) : 0, i == 2 ? Math.Sign(Axis(d, 2)) : 0);
					}
				}
				return true;
			}
			var sphere = a as SphereCollider ?? (SphereCollider)b;
			var box = a as BoxCollider ?? (BoxCollider)b;
			Vector3 c = sphere.worldCenter, lo = box.min, hi = box.max;
			Vector3 closest = new Vector3(Mathf.Clamp(c.x, lo.x, hi.x), Mathf.Clamp(c.y, lo.y, hi.y), Mathf.Clamp(c.z, lo.z, hi.z));
			Vector3 away = c - closest;
			if (away.magnitude == 0) away = c - box.worldCenter;
			normal = (a == box ? away : -away).normalized;
			return (c - closest).magnitude < sphere.radius;
		}
	}
}
