// Stand-in for the Unity engine: box colliders, their contacts and ray casts against them.
using System;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 min { get { return transform.position; } }
		internal virtual Vector3 max { get { return transform.position; } }

		internal bool live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }

		// Boxes that overlap or touch.
		internal bool Touches(Collider other) {
			Vector3 a0 = min, a1 = max, b0 = other.min, b1 = other.max;
			return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
		}
	}

	// A 3D box round its object's position, its size scaled by the object's scale.
	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		Vector3 half {
			get {
				Vector3 s = transform.lossyScale;
				return new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
			}
		}

		Vector3 middle {
			get {
				Vector3 s = transform.lossyScale;
				return transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
			}
		}

		internal override Vector3 min { get { return middle - half; } }
		internal override Vector3 max { get { return middle + half; } }
	}

	public class Collision {
		public GameObject gameObject;
		public Collider collider;
	}

	public static class Physics {
		// The nearest box hit within the distance, triggers included. A box that holds the ray's
		// origin is skipped, and so is one the ray leaves from its surface.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			if (ray.direction == Vector3.zero) return false;
			float best = float.MaxValue;
			foreach (GameObject go in Host.objects)
				foreach (Component c in go.components) {
					if (!(c is Collider col) || !col.live) continue;
					float t = Enter(ray, col.min, col.max);
					if (t >= 0 && t <= distance && t < best) {
						best = t;
						hit.collider = col;
						hit.distance = t;
						hit.point = ray.origin + ray.direction * t;
					}
				}
			return hit.collider != null;
		}

		// Distance at which the ray enters the box, or -1.
		static float Enter(Ray ray, Vector3 min, Vector3 max) {
			float near = float.MinValue, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z };
			float[] hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0) {
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (far <= 0 || near > far || near < 0) return -1;
			return near;
		}
	}
}
