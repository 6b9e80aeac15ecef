// Stand-in for Unity's RuntimePlatform (UnityEngine).
namespace UnityEngine {
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
}
