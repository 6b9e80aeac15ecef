// Stand-in for Unity's immediate-mode GUI (UnityEngine): each call is recorded for the frame;
// a Button is true in the frame in which the mouse is released inside it. GUI y runs down.
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		public static List<string> drawn = new List<string>();

		public static bool Button(Rect position, string text) {
			drawn.Add("Button " + position + " \"" + text + "\"");
			Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Input.GetMouseButtonUp(0) && position.Contains(mouse);
		}
		public static void Label(Rect position, string text) { drawn.Add("Label " + position + " \"" + text + "\""); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static void DrawTexture(Rect position, Texture image) {
			drawn.Add("DrawTexture " + position + " " + (image ? image.name : "null"));
		}
	}
}
