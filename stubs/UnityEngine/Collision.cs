// Stand-in for Unity's Collision (UnityEngine): what OnCollisionEnter receives.
namespace UnityEngine {
	public class Collision {
		public Collider collider;
		public Vector3 relativeVelocity;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}
}
