// Stand-in for Unity's WaitForEndOfFrame (UnityEngine): resumes after this frame's OnGUI.
namespace UnityEngine {
	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
