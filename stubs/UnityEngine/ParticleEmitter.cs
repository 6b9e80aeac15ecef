// Stand-in for Unity's legacy ParticleEmitter (UnityEngine): the emit flag only.
namespace UnityEngine {
	public class ParticleEmitter : Component {
		public bool emit;
	}
}
