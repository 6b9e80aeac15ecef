// Stand-in for Unity's Collision (UnityEngine): what OnCollisionEnter receives.
namespace UnityEngine {
	public class Collision {
		public Collider collider;
		public Vector3 relativeVelocity;
	}
}
