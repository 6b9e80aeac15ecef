// Stand-in for Unity's SphereCollider (UnityEngine): the box around the sphere here.
namespace UnityEngine {
	public class SphereCollider : Collider {
		public float radius = 0.5f;
		internal override Vector3 boxSize { get { return Vector3.one * radius * 2f; } }
	}
}
