// Stand-in for Unity's Coroutine (UnityEngine).
using System.Collections;

namespace UnityEngine {
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		internal float resumeAt;
		internal int frame;
	}
}
