// Stand-in for Unity's Material (UnityEngine): fields only.
namespace UnityEngine {
	public class Material : Object {
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Color color = Color.white;
	}
}
