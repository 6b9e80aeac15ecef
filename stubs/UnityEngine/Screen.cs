// Stand-in for Unity's Screen (UnityEngine): a fixed portrait screen unless the host sets another.
namespace UnityEngine {
	public static class Screen {
		public static int width = 1080;
		public static int height = 1920;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}
}
