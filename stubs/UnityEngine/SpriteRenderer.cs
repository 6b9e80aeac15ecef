// Stand-in for Unity's SpriteRenderer (UnityEngine): fields only.
namespace UnityEngine {
	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}
}
