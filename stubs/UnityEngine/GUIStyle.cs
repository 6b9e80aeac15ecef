// Stand-in for Unity's GUIStyle (UnityEngine): fields only.
namespace UnityEngine {
	public class GUIStyle {
		public int fontSize;
	}
}
