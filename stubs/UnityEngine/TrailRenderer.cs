// Stand-in for Unity's TrailRenderer (UnityEngine): fields only.
namespace UnityEngine {
	public class TrailRenderer : Renderer {
		public float time = 1f;
	}
}
