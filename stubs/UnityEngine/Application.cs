// Stand-in for Unity's Application (UnityEngine): scene switching after the frame, the platform,
// the save folder; OpenURL and CaptureScreenshot are recorded and printed.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Application {
		public static string loadedLevelName = "";
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate = -1;
		public static string persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");
		public static List<string> openedURLs = new List<string>();
		public static List<string> screenshots = new List<string>();

		public static void LoadLevel(string name) {
			Debug.Log("LoadLevel " + name);
			Engine.pendingLevel = name;
		}
		public static void OpenURL(string url) {
			openedURLs.Add(url);
			Debug.Log("OpenURL " + url);
		}
		// No renderer here: the shot is a blank image of the screen's size.
		public static void CaptureScreenshot(string filename) {
			string path = Path.Combine(persistentDataPath, filename);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, BlankPng.Make(Screen.width, Screen.height));
			screenshots.Add(path);
			Debug.Log("CaptureScreenshot " + path);
		}
	}
}
