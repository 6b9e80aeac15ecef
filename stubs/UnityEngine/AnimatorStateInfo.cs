// Stand-in for Unity's AnimatorStateInfo (UnityEngine): a state set as "State" or "Layer.State".
namespace UnityEngine {
	public struct AnimatorStateInfo {
		internal string state;
		public bool IsName(string name) {
			return state == name || state.EndsWith("." + name) || name.EndsWith("." + state);
		}
	}
}
