// Stand-in for Unity's SendMessageOptions (UnityEngine).
namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
