// Stand-in for Unity's Physics (UnityEngine), plain: boxes, rays, trigger enter/exit between
// overlapping boxes when one is a trigger, OnCollisionEnter when a body starts touching another.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Live() {
			List<Collider> list = new List<Collider>();
			foreach(Collider c in Object.FindObjectsOfType(typeof(Collider)))
				if(c.enabled) list.Add(c);
			return list;
		}

		/// <summary>
		/// Unity's default mask leaves out layer 2, Ignore Raycast; here every layer is hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, ~0); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			float best = distance;
			foreach(Collider c in Live()) {
				if((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d = c.bounds.IntersectRay(ray);
				if(d >= 0 && d <= best) {
					best = d;
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
				}
			}
			return hitInfo.collider != null;
		}

		internal static void Step() {
			foreach(Rigidbody r in Object.FindObjectsOfType(typeof(Rigidbody))) r.Step(Time.deltaTime);
			List<Collider> live = Live();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for(int i = 0; i < live.Count; i++)
				for(int j = i + 1; j < live.Count; j++) {
					Collider a = live[i], b = live[j];
					bool trigger = a.isTrigger || b.isTrigger;
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// Triggers fire here without any rigidbody; Unity needs one on either
					// collider.
					if(!trigger && ra == null && rb == null) continue;
					if(ra != null && ra == rb) continue;
					if(!a.bounds.Intersects(b.bounds)) continue;
					now.Add((a, b));
					if(touching.Contains((a, b))) continue;
					if(trigger) {
						Engine.Send(a.gameObject, "OnTriggerEnter", b);
						Engine.Send(b.gameObject, "OnTriggerEnter", a);
					}
					else {
						Vector3 v = (ra ? ra.velocity : Vector3.zero) - (rb ? rb.velocity : Vector3.zero);
						Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = v });
						Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = v });
					}
				}
			// No Stay messages and no OnCollisionExit are sent here, unlike Unity.
			foreach((Collider a, Collider b) in touching)
				if(!now.Contains((a, b)) && a && b && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy && (a.isTrigger || b.isTrigger)) {
					Engine.Send(a.gameObject, "OnTriggerExit", b);
					Engine.Send(b.gameObject, "OnTriggerExit", a);
				}
			touching = now;
		}
	}
}
