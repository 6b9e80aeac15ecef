// Stand-in for the iTween plug-in, written from its callers: each tween is a component on its
// object that moves it over time ("time", after "delay", eased by "easeType") and then removes
// itself, so destroying the component stops a tween in flight.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	/// <summary>
	/// Only three ease types exist here, unlike iTween's many.
	/// </summary>
	public enum EaseType { easeOutQuad, easeInCubic, linear }

	string kind;
	Vector3 amount;
	float time, delay, elapsed, done;
	EaseType easeType;
	Vector3 start;

	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, "move", Amount(args, 1f), args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "moveTo", (Vector3)args["position"], args); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotate", Amount(args, 360f), args); }

	/// <summary>
	/// Only x, y and z are read here; iTween also takes an "amount" vector.
	/// </summary>
	static Vector3 Amount(Hashtable args, float unit) {
		return new Vector3(Get(args, "x", 0f), Get(args, "y", 0f), Get(args, "z", 0f)) * unit;
	}
	static float Get(Hashtable args, string key, float fallback) {
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;
	}
	static void Launch(GameObject target, string kind, Vector3 amount, Hashtable args) {
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.amount = amount;
		t.time = Get(args, "time", 1f);
		t.delay = Get(args, "delay", 0f);
		// A missing easeType gives easeOutQuad here, unlike iTween, whose default is easeOutExpo.
		t.easeType = args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.easeOutQuad;
	}

	float Ease(float t) {
		if(easeType == EaseType.easeOutQuad) return -t * (t - 2f);
		if(easeType == EaseType.easeInCubic) return t * t * t;
		return t;
	}

	void Update() {
		if(delay > 0f) {
			delay -= Time.deltaTime;
			if(delay > 0f) return;
		}
		if(elapsed == 0f) start = transform.position;
		elapsed += Time.deltaTime;
		float now = Ease(Mathf.Clamp01(time > 0f ? elapsed / time : 1f));
		if(kind == "moveTo") transform.position = Vector3.Lerp(start, amount, now);
		else if(kind == "move") transform.Translate(amount * (now - done));
		else transform.Rotate(amount * (now - done));
		done = now;
		if(elapsed >= time) Destroy(this);
	}
}
