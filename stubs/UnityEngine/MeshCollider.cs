// Stand-in for Unity's MeshCollider (UnityEngine): a unit box here.
namespace UnityEngine {
	public class MeshCollider : Collider { }
}
