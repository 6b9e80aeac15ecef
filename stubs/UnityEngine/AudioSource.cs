// Stand-in for Unity's AudioSource (UnityEngine): a played sound is printed by name.
namespace UnityEngine {
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1f;
		public bool isPlaying;

		public void Play() {
			isPlaying = clip != null;
			if(clip != null) Debug.Log("Sound " + clip.name);
		}
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale) {
			if(clip != null) Debug.Log("Sound " + clip.name);
		}
	}
}
