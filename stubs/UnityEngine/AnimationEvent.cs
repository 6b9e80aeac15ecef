// Stand-in for Unity's AnimationEvent (UnityEngine).
namespace UnityEngine {
	public class AnimationEvent {
		public float time;
		public string functionName;
		public string stringParameter;
	}
}
