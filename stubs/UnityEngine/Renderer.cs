// Stand-in for Unity's Renderer (UnityEngine): flags and material only; nothing is drawn.
namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Clone() {
			Renderer r = (Renderer)base.Clone();
			r.material = new Material { mainTexture = material.mainTexture, color = material.color, name = material.name };
			return r;
		}
	}
}
