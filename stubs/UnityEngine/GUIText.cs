// Stand-in for Unity's GUIText (UnityEngine): a text placed on screen; fields only.
namespace UnityEngine {
	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
		public Color color = Color.white;
	}
}
