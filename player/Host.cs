// The Player's part of the engine: opens scenes through their builders, runs frames at 30 a
// second, feeds the mouse and the AR tracker, and prints what is on screen. Tests use it too.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Host {
	// Starts the game afresh, as a new process does, on the first scene or the one named.
	public static bool Start(string scene = null) {
		Engine.Reset();
		Engine.sceneBuilder = Scenes.Find;
		return Engine.LoadScene(scene ?? Scenes.First);
	}

	public static void Frames(int count) { for(int i = 0; i < count; i++) Engine.Frame(); }
	public static void Wait(float seconds) { Frames(Mathf.Max(1, Mathf.RoundToInt(seconds * 30f))); }

	public static void Move(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Engine.Frame(); }
	public static void Down(float x, float y) { Input.pressed = true; Move(x, y); }
	public static void Up(float x, float y) { Input.pressed = false; Move(x, y); }
	public static void Tap(float x, float y) { Down(x, y); Up(x, y); }
	public static void Swipe(float x1, float y1, float x2, float y2, float seconds = 0.2f) {
		Down(x1, y1);
		int n = Mathf.Max(1, Mathf.RoundToInt(seconds * 30f));
		for(int i = 1; i <= n; i++) Move(x1 + (x2 - x1) * i / n, y1 + (y2 - y1) * i / n);
		Up(x2, y2);
	}

	public static bool Track(string name) { return TrackableBehaviour.Track(name); }
	public static void Lose() { TrackableBehaviour.Lose(); }

	// Sets an Animator's state, standing in for the scene's animation controllers.
	public static bool SetState(string objectName, string state, bool inTransition) {
		GameObject go = GameObject.Find(objectName);
		Animator a = go ? go.GetComponent<Animator>() : null;
		if(a == null) return false;
		a.state = state;
		a.inTransition = inTransition;
		return true;
	}

	public static string Show() {
		List<string> lines = new List<string> { "scene " + Application.loadedLevelName };
		foreach(GameObject go in Engine.objects.Where(o => o.activeInHierarchy)) {
			foreach(GUITexture g in go.GetComponents<GUITexture>().Where(g => g.enabled))
				lines.Add("GUITexture " + go.name + " " + g.screenRect + (g.color != new Color(0.5f, 0.5f, 0.5f, 0.5f) ? " color " + g.color : ""));
			foreach(GUIText t in go.GetComponents<GUIText>().Where(t => t.enabled))
				lines.Add("GUIText " + go.name + " \"" + t.text.Replace("\n", "\\n") + "\"");
			TextMesh m = go.GetComponent<TextMesh>();
			if(m != null && go.renderer && go.renderer.enabled)
				lines.Add("TextMesh " + go.name + " \"" + m.text.Replace("\n", "\\n") + "\"");
			else if(go.renderer && go.renderer.enabled && Camera.main != null) {
				Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
				lines.Add("Renderer " + go.name + " at (" + Mathf.RoundToInt(p.x) + ", " + Mathf.RoundToInt(p.y) + ")" + (go.renderer is SpriteRenderer s && s.sprite ? " sprite " + s.sprite.name : ""));
			}
		}
		foreach(string d in GUI.drawn) lines.Add("OnGUI " + d);
		return string.Join("\n", lines);
	}

	public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }
}
