// Stand-in for Unity's Handheld (UnityEngine): a vibration is counted and printed.
namespace UnityEngine {
	public static class Handheld {
		public static int vibrations;
		public static void Vibrate() {
			vibrations++;
			Debug.Log("Vibrate");
		}
	}
}
