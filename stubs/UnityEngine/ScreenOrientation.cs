// Stand-in for Unity's ScreenOrientation (UnityEngine).
namespace UnityEngine {
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
}
