// Stand-in for Unity's Input (UnityEngine): the mouse, whose position and button the host sets;
// no touches.
namespace UnityEngine {
	public static class Input {
		public static Vector3 mousePosition;
		// Held by the host between frames; a press or release shows for one frame.
		public static bool pressed;
		internal static bool wasPressed;
		static bool down, up, held;

		internal static void BeginFrame() {
			down = pressed && !wasPressed;
			up = !pressed && wasPressed;
			held = pressed;
		}
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
	}
}
