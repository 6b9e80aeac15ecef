// Stand-in for Unity's Animator (UnityEngine): parameters are stored; there is no state machine,
// so the current state (and whether it is in transition) is what the scene or the host sets.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		public string state = "";
		public bool inTransition;
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		internal override Component Clone() {
			Animator a = (Animator)base.Clone();
			a.parameters = new Dictionary<string, object>(parameters);
			return a;
		}
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
		public bool IsInTransition(int layerIndex) { return inTransition; }
	}
}
