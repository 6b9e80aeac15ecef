// Stand-in for Unity's AudioClip (UnityEngine): a named clip with no samples.
namespace UnityEngine {
	public class AudioClip : Object {
		public float length;
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}
}
