// Stand-in for Unity's TrailRenderer (UnityEngine): fields only.
namespace UnityEngine {
	public class TrailRenderer : Renderer {
	}
}
