// Stand-in for Unity's TouchPhase (UnityEngine).
namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
