// Stand-in for Unity's Touch (UnityEngine); the stand-in has no touches.
namespace UnityEngine {
	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}
}
