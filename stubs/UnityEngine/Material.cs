// Stand-in for Unity's Material (UnityEngine): fields only.
namespace UnityEngine {
	public class Material : Object {
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = Vector2.one;
		public Color color = Color.white;
	}
}
