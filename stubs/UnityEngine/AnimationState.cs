// Stand-in for Unity's AnimationState (UnityEngine): a clip's playing time and speed.
namespace UnityEngine {
	public class AnimationState {
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		public WrapMode wrapMode;
		internal float fired = -1f;
	}
}
