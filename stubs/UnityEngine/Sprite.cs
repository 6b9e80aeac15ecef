// Stand-in for Unity's Sprite (UnityEngine).
namespace UnityEngine {
	public class Sprite : Object {
		public Texture2D texture;
		/// <summary>
		/// Rect and pivot are ignored here, unlike Unity, which cuts the sprite from that rect.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture, name = texture.name };
		}
	}
}
