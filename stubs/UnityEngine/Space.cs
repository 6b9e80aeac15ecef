// Stand-in for Unity's Space (UnityEngine).
namespace UnityEngine {
	public enum Space { World, Self }
}
