// Stand-in for Unity's Collider (UnityEngine): every collider is an axis-aligned box, a unit box
// unless it is a BoxCollider, scaled by its object.
namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 boxCenter { get { return Vector3.zero; } }
		internal virtual Vector3 boxSize { get { return Vector3.one; } }
		public Bounds bounds {
			get {
				Vector3 s = Vector3.Scale(boxSize, transform.lossyScale);
				return new Bounds(transform.TransformPoint(boxCenter), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
		public Rigidbody attachedRigidbody {
			get {
				for(Transform t = transform; t != null; t = t.parent)
					if(t.rigidbody) return t.rigidbody;
				return null;
			}
		}
	}
}
