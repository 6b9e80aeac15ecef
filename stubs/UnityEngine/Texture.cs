// Stand-in for Unity's Texture (UnityEngine): a named size, nothing drawn.
namespace UnityEngine {
	public class Texture : Object {
		public int width;
		public int height;
	}
}
