// The engine's own loop for this stand-in (not a Unity API): holds the scene, sends the messages
// that Unity sends (Awake, Start, Update, LateUpdate, OnGUI, OnMouseDown), runs coroutines,
// physics and legacy animation, and switches scenes. The Player drives it a frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> errors = new List<string>();
		// Builds the scene of that name; set by the host. Null for a scene this project lacks.
		public static Func<string, Action> sceneBuilder = name => null;
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building;
		internal static string pendingLevel;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Reset() {
			foreach(GameObject go in objects) go.destroyed = true;
			objects.Clear(); coroutines.Clear(); destroyQueue.Clear(); errors.Clear();
			pendingLevel = null;
			Time.timeScale = 1f; Time.time = 0f; Time.frameCount = 0;
			Input.mousePosition = Vector3.zero; Input.pressed = Input.wasPressed = false;
			Application.loadedLevelName = "";
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.openedURLs.Clear(); Application.screenshots.Clear();
			GUI.drawn.Clear();
			Handheld.vibrations = 0;
			PreviewLabs.PlayerPrefs.loaded = null;
		}

		// Replaces the scene with the one of that name; false when the project has no such scene.
		public static bool LoadScene(string name) {
			Action build = sceneBuilder(name);
			if(build == null) {
				Debug.Log("Scene \"" + name + "\" is not part of this project");
				return false;
			}
			foreach(GameObject go in objects) go.destroyed = true;
			objects.Clear(); coroutines.Clear(); destroyQueue.Clear();
			Application.loadedLevelName = name;
			building = true;
			try { build(); } finally { building = false; }
			foreach(GameObject go in objects.ToArray())
				if(go.transform.parent == null) Awaken(go);
			return true;
		}

		public static void Frame() {
			Time.deltaTime = Time.frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			Input.BeginFrame();
			ForEach(b => { if(!b.started) { b.started = true; Invoke(b, "Start", null, true); } });
			// Physics steps once a frame by the frame's deltaTime, and no FixedUpdate is sent;
			// Unity steps it on a fixed timestep, zero or more times a frame, calling FixedUpdate
			// each time.
			Physics.Step();
			if(Input.GetMouseButtonDown(0) && Camera.main != null) {
				RaycastHit hit;
				if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, ~(1 << 2)))
					Send(hit.collider.gameObject, "OnMouseDown", null);
			}
			ForEach(b => { if(b.started) Invoke(b, "Update", null, false); });
			RunCoroutines(false);
			foreach(Animation a in Object.FindObjectsOfType(typeof(Animation))) a.Step();
			ForEach(b => { if(b.started) Invoke(b, "LateUpdate", null, false); });
			GUI.drawn.Clear();
			// OnGUI runs once a frame here; Unity calls it once per GUI event, with at least a
			// layout and a repaint pass each frame.
			ForEach(b => { if(b.started) Invoke(b, "OnGUI", null, false); });
			RunCoroutines(true);
			foreach(Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			Input.wasPressed = Input.pressed;
			if(pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		static void ForEach(Action<MonoBehaviour> act) {
			foreach(GameObject go in objects.ToArray()) {
				if(!go.activeInHierarchy) continue;
				foreach(Component c in go.components.ToArray()) {
					MonoBehaviour b = c as MonoBehaviour;
					if(b != null && b.enabled && !b.destroyed && go.activeInHierarchy) act(b);
				}
			}
		}

		internal static void Awaken(GameObject go) {
			if(building || !go.activeInHierarchy) return;
			foreach(Component c in go.components.ToArray()) Awake(c);
			foreach(Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
		}
		internal static void Awake(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if(b == null || b.awoken) return;
			b.awoken = true;
			// No OnEnable follows Awake here, as it does in Unity.
			Invoke(b, "Awake", null, false);
		}

		// Calls the named method of a behaviour, if it has one, as Unity's messages do; an
		// IEnumerator it returns runs as a coroutine when asked.
		internal static object Invoke(MonoBehaviour b, string name, object value, bool asCoroutine) {
			MethodInfo m = Method(b.GetType(), name);
			if(m == null) return null;
			try {
				object r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
				if(asCoroutine && r is IEnumerator) return StartCoroutine(b, (IEnumerator)r, name);
				return r;
			}
			catch(TargetInvocationException e) { Fail(e.InnerException); return null; }
		}
		static MethodInfo Method(Type t, string name) {
			string key = t.FullName + "." + name;
			MethodInfo m;
			if(!methods.TryGetValue(key, out m)) {
				for(Type s = t; m == null && s != null; s = s.BaseType)
					foreach(MethodInfo mi in s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if(mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
				methods[key] = m;
			}
			return m;
		}
		static void Fail(Exception e) {
			errors.Add(e.ToString());
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		public static void Send(GameObject go, string name, object value) {
			foreach(Component c in go.components.ToArray())
				if(c is MonoBehaviour && !c.destroyed) Invoke((MonoBehaviour)c, name, value, true);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name) {
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}
		static void Step(Coroutine c) {
			try {
				if(!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch(Exception e) { c.done = true; Fail(e); return; }
			c.frame = Time.frameCount;
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			if(w != null) c.resumeAt = Time.time + w.seconds;
		}
		static void RunCoroutines(bool endOfFrame) {
			foreach(Coroutine c in coroutines.ToArray()) {
				if(c.done) continue;
				if(!c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				object cur = c.routine.Current;
				bool ready;
				if(cur is WaitForEndOfFrame) ready = endOfFrame;
				else if(endOfFrame || c.frame == Time.frameCount) ready = false;
				else if(cur is WaitForSeconds) ready = Time.time >= c.resumeAt - 1e-5f;
				else if(cur is Coroutine) ready = ((Coroutine)cur).done;
				else ready = true;
				if(ready) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}
		internal static void StopInactiveCoroutines() {
			foreach(Coroutine c in coroutines)
				if(!c.owner.gameObject.activeInHierarchy) c.done = true;
		}

		internal static void DestroyNow(Object o) {
			if(!o) return;
			GameObject go = o as GameObject;
			if(go != null) {
				foreach(Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				if(go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				// Neither OnDisable nor OnDestroy is sent here; Unity sends both before it removes
				// a behaviour.
				foreach(Component c in go.components) c.destroyed = true;
				objects.Remove(go);
			}
			else if(o is Component) ((Component)o).gameObject.components.Remove((Component)o);
			o.destroyed = true;
		}
	}
}
