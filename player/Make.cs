// Helpers for the scene builders: objects, screen elements, placeholder textures, sounds and
// animation clips, and card targets.
using System;
using UnityEngine;

public static class Make {
	public static GameObject Obj(string name, Transform parent = null, Vector3 position = default(Vector3)) {
		GameObject go = new GameObject(name);
		if(parent != null) go.transform.parent = parent;
		go.transform.localPosition = position;
		return go;
	}
	public static T Add<T>(GameObject go, Action<T> init = null) where T : Component {
		T c = go.AddComponent<T>();
		if(init != null) init(c);
		return c;
	}

	public static Texture2D Tex(string name) { return new Texture2D(4, 4) { name = name }; }
	public static Sprite Sprite(string name) { return UnityEngine.Sprite.Create(Tex(name), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f)); }
	public static AudioClip Sound(string name) { return AudioClip.Create(name, 44100, 1, 44100, false, false); }

	// A GUITexture at a viewport position (0..1), with a placeholder texture of its name.
	public static GUITexture Gui(string name, Transform parent, float x, float y) {
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(x, y, 0);
		return Add<GUITexture>(go, g => g.texture = Tex(name));
	}
	public static GUIText Text(string name, Transform parent, float x = 0.5f, float y = 0.5f) {
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(x, y, 0);
		return Add<GUIText>(go);
	}

	public static Camera MainCamera(Vector3 position, string name = "Main Camera") {
		GameObject go = Obj(name, null, position);
		go.tag = "MainCamera";
		Add<AudioSource>(go);
		return Add<Camera>(go);
	}

	// A legacy clip of a length; each event is "time:Function".
	public static void Clip(Animation a, string name, float length, bool loop, params string[] events) {
		AnimationClip clip = new AnimationClip { name = name, length = length, wrapMode = loop ? WrapMode.Loop : WrapMode.Once };
		foreach(string e in events) {
			string[] p = e.Split(':');
			clip.AddEvent(new AnimationEvent { time = float.Parse(p[0], System.Globalization.CultureInfo.InvariantCulture), functionName = p[1] });
		}
		a.AddClip(clip, name);
	}

	// A card's image target: the tracker's target named by the card, and its event handler.
	public static GameObject Target(string card, Transform parent = null) {
		GameObject go = Obj("ImageTarget" + card, parent);
		Add<TrackableBehaviour>(go, t => t.TrackableName = card);
		Add<DefaultTrackableEventHandler>(go);
		return go;
	}

	// Takes a built hierarchy out of the scene, as a prefab asset: nothing finds, updates or
	// touches it; Instantiate copies it into the scene, active, as Unity does.
	public static GameObject Prefab(GameObject go) {
		foreach(Transform t in go.GetComponentsInChildren<Transform>(true)) Engine.objects.Remove(t.gameObject);
		return go;
	}

	public static NetMath NetMath() { return Add<NetMath>(Obj("NetMath")); }

	// The card names in NetMath's order.
	public static string[] Players() {
		return (string[])typeof(NetMath).GetMethod("PlayersList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(new NetMath(), null);
	}
}
