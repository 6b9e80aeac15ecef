// Stand-in for Unity's Time (UnityEngine): scaled frame time, 30 frames a second.
namespace UnityEngine {
	public static class Time {
		internal static float frameTime = 1f / 30f;
		public static float deltaTime = frameTime;
		public static float time;
		public static float timeScale = 1f;
		public static int frameCount;
	}
}
