// Stand-in for Unity's GUITexture (UnityEngine): a texture placed on screen by its viewport
// position plus pixelInset.
namespace UnityEngine {
	public class GUITexture : Behaviour {
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect screenRect {
			get {
				Vector3 p = transform.position;
				return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			}
		}
		public bool HitTest(Vector3 screenPosition) { return screenRect.Contains(screenPosition); }
	}
}
