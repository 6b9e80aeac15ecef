// Stand-in for Unity's MeshRenderer (UnityEngine).
namespace UnityEngine {
	public class MeshRenderer : Renderer { }
}
