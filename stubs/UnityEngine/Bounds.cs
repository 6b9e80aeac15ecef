// Stand-in for Unity's Bounds (UnityEngine): an axis-aligned box.
namespace UnityEngine {
	public struct Bounds {
		public Vector3 center;
		public Vector3 size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min { get { return center - size * 0.5f; } }
		public Vector3 max { get { return center + size * 0.5f; } }
		public bool Intersects(Bounds b) {
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}
		// Distance along the ray to the box, or -1 when it misses.
		public float IntersectRay(Ray ray) {
			float near = float.MinValue, far = float.MaxValue;
			for(int i = 0; i < 3; i++) {
				float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
				float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
				float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
				if(Mathf.Abs(d) < 1e-8f) { if(o < lo || o > hi) return -1f; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			if(near > far || far < 0) return -1f;
			// From inside the box this gives 0; Unity's IntersectRay returns a bool, with the
			// distance in an out parameter.
			return Mathf.Max(near, 0f);
		}
	}
}
