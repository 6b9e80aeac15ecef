// Stand-in for Unity's ForceMode (UnityEngine).
namespace UnityEngine {
	public enum ForceMode { Force, Impulse, VelocityChange, Acceleration }
}
