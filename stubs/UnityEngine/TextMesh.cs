// Stand-in for Unity's TextMesh (UnityEngine): a 3D text; its object's renderer shows it.
namespace UnityEngine {
	public class TextMesh : Component {
		public string text = "";
	}
}
