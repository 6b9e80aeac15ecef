// Stand-in for Unity's RaycastHit (UnityEngine).
namespace UnityEngine {
	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}
}
