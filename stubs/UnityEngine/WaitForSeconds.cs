// Stand-in for Unity's WaitForSeconds (UnityEngine): counts scaled time.
namespace UnityEngine {
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
