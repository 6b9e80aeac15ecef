// Stand-in for Unity's ParticleSystem (UnityEngine): playing or not; nothing is drawn.
namespace UnityEngine {
	public class ParticleSystem : Component {
		public bool playOnAwake = true;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
