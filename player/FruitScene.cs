// Ball slicing, scene "AR_GiocoFruit": the shared overlay, GiocoFruit on zGameControl; SecondCamera
// and FingerCamera at the AR camera's pose; the piano plane 100 ahead filling the view; the kicker
// 400 ahead with the ball's start at its foot; twelve balls in each pool, parked.
using UnityEngine;

public static class FruitScene {
	public const string Name = "AR_GiocoFruit";

	public static void Build() {
		GameObject z = GameScene.Build(3, 10, card => {
			card.transform.localPosition = new Vector3(0, -60, 400);
			Make.Add<MeshRenderer>(card);
			Make.Add<kickerFruit>(card);
			Animation a = Make.Add<Animation>(card);
			Make.Clip(a, "TiroFruit", 1f, false, "0.5:kickBall");
			Make.Clip(a, "IdleFruit", 2f, true);
			Make.Clip(a, "IdleAnimations", 2f, true);
			foreach(string c in new[] { "KickerWin1", "KickerWin2", "KickerLose1", "KickerLose2", "KickerLose3" }) Make.Clip(a, c, 2f, false);
		}, "SecondCamera");
		Make.Add<Camera>(Make.Obj("FingerCamera"));
		// A plane's ±5 at 100 ahead span the 60° view at scale 11.547; Start sets x by the aspect.
		GameObject piano = Make.Obj("PianoCamera", GameObject.Find("SecondCamera").transform, new Vector3(0, 0, 100));
		piano.transform.localEulerAngles = new Vector3(-90, 0, 0);
		piano.transform.localScale = new Vector3(1, 1, 11.547f);
		Make.Add<MeshRenderer>(piano).material.mainTexture = Make.Tex("void");
		Make.Add<MeshRenderer>(Make.Obj("GameOverExplosion"));
		Make.Add<MeshRenderer>(Make.Obj("CrashBall"));
		GameObject trail = Make.Obj("FingerTrail", null, new Vector3(0, 0, 8));
		Make.Add<TrailRenderer>(trail);
		GameObject start = Make.Obj("PallaStart", null, new Vector3(0, -55, 380));
		start.transform.localScale = Vector3.one * 10;
		Pool("PoolPalloniGiusti", "PallaFruit");
		Pool("PoolPalloniBomba", "PallaFruitBomba");
		Pool("PoolPalloniLightning", "PallaFruitLightning");
		Make.Add<GiocoFruit>(z, g => {
			g.pallaStart = start.transform;
			g.fingerTrail = trail.transform;
			g.crashScreen = new Texture[] { Make.Tex("crash1"), Make.Tex("crash2"), Make.Tex("crash3") };
		});
	}

	static void Pool(string name, string tag) {
		Transform pool = Make.Obj(name).transform;
		for(int i = 0; i < 12; i++) {
			GameObject ball = Make.Obj(tag, pool, Vector3.one * 1000);
			ball.tag = tag;
			Make.Add<SphereCollider>(ball);
			Make.Add<TrailRenderer>(ball, t => t.enabled = false);
			GameObject palla = Make.Obj("Palla", ball.transform);
			Make.Add<MeshRenderer>(palla, r => r.enabled = false);
			Make.Add<Rigidbody>(palla, r => r.useGravity = false);
			Make.Add<Animation>(Make.Obj("PallaCut", palla.transform));
		}
	}
}
