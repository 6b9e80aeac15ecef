// Juggling, scene "AR_GiocoGuitar": the shared overlay, SetLevel on zGameControl; the lane
// (Livello, x scaled by 5 so lanes lie 5 apart) with the moving Griglia, the lift plane the cube
// balls rise on, the five lane triggers 2.6 (0.26 cube spacing) before CollisionCubes, so a lane
// ball is in its trigger for 0.3 beat around the landing of the juggled one (1.26 beats after
// the first ball comes within one spacing), the juggle spots (mosse), the ball, and the five buttons on layer 13 riding 10
// before ButtonCamera, which sits on the AR camera: lane i is tapped at screen (108 + 216 i, 200).
using UnityEngine;

public static class GuitarScene {
	public const string Name = "AR_GiocoGuitar";
	static readonly string[] moves = { "Idle", "SinistroLargo", "Sinistro", "Centro", "Destro", "DestroLargo" };

	public static void Build() {
		GameObject z = GameScene.Build(11, 15, card => {
			Make.Add<MeshRenderer>(card);
			Animation a = Make.Add<Animation>(card);
			foreach(string m in moves) Make.Clip(a, "Palleggio" + m, 1f, m == "Idle");
			Make.Clip(a, "KickerWin1", 2f, false);
			for(int i = 1; i <= 3; i++) Make.Clip(a, "KickerLose" + i, 2f, false);
		}, "SecondCamera", "ButtonCamera");
		Camera.main.transform.position = new Vector3(0, 25, -100);
		Camera.main.transform.eulerAngles = new Vector3(10, 0, 0);

		GameObject livello = Make.Obj("Livello", null, new Vector3(0, 0, 8));
		livello.transform.localScale = new Vector3(5, 1, 1);
		GameObject griglia = Make.Obj("Griglia", livello.transform);
		griglia.transform.localScale = Vector3.one;
		GameObject cube = Make.Obj("PallaLane");
		Make.Add<BoxCollider>(cube, b => b.size = new Vector3(0.5f, 1, 1));
		Make.Add<Rigidbody>(cube, r => r.isKinematic = true);
		Make.Add<MeshRenderer>(Make.Obj("pallaModel", cube.transform));
		Make.Add<ParticleSystem>(Make.Obj("Fuoco", cube.transform), p => p.playOnAwake = false);
		Make.Prefab(cube);

		Transform collcu = Make.Obj("CollisionCubes", null, new Vector3(0, 0, 4)).transform;
		for(int i = 0; i < 5; i++) {
			GameObject t = Make.Obj("Lane" + i, collcu, new Vector3(5 * (i - 2), 0.4f, -2.6f));
			Make.Add<BoxCollider>(t, b => { b.isTrigger = true; b.size = new Vector3(2, 1, 2); });
			Make.Add<CollisionCubes>(t, c => c.whoami = i);
		}
		GameObject plane = Make.Obj("liftBallPlane", null, new Vector3(0, -1, 9.5f));
		Make.Add<BoxCollider>(plane, b => { b.isTrigger = true; b.center = new Vector3(0, 0.5f, 0); b.size = new Vector3(30, 2, 9); });
		Make.Add<liftBallPlane>(plane);

		Transform[] mosse = new Transform[6];
		for(int i = 0; i < 6; i++) mosse[i] = Make.Obj(moves[i], null, i == 0 ? new Vector3(0, 3, -2) : new Vector3(5 * (i - 3), 3, 1.4f)).transform;

		GameObject pallone = Make.Obj("Pallone", null, mosse[0].position);
		Make.Add<Rigidbody>(pallone, r => r.useGravity = false);
		Make.Add<SphereCollider>(pallone);
		GameObject core = Make.Obj("pallaChild", pallone.transform);
		GameObject model = Make.Obj("pallaModel", core.transform);
		Make.Add<MeshRenderer>(model);
		Make.Add<lobBallGuitar>(pallone, l => { l.core = core; l.model = model; });
		GameObject ombra = Make.Obj("Ombra", pallone.transform, new Vector3(0, -3, 0));
		Make.Add<MeshRenderer>(ombra);
		Make.Add<FollowShadow>(ombra, f => f.target = model.transform);

		Camera buttonCam = GameObject.Find("ButtonCamera").camera;
		buttonCam.transform.parent = Camera.main.transform;
		buttonCam.transform.localPosition = Vector3.zero;
		buttonCam.transform.localRotation = Quaternion.identity;
		Sprite[] sprites = new Sprite[10];
		for(int i = 0; i < 10; i++) sprites[i] = Make.Sprite("button" + i % 5 + (i < 5 ? "" : "Pressed"));
		Transform buttons = Make.Obj("SpriteButtons", buttonCam.transform).transform;
		for(int i = 0; i < 5; i++) {
			GameObject b = Make.Obj("" + i, buttons);
			b.transform.position = buttonCam.ScreenToWorldPoint(new Vector3(108 + 216 * i, 200, 10));
			b.layer = 13;
			Make.Add<SpriteRenderer>(b, s => s.sprite = sprites[i]);
			Make.Add<BoxCollider>(b, c => c.size = Vector3.one * 1.2f);
			Make.Add<ParticleSystem>(Make.Obj("Good", b.transform), p => p.playOnAwake = false);
			Make.Add<ParticleSystem>(Make.Obj("Miss", b.transform), p => p.playOnAwake = false);
		}

		GameObject aduken = Make.Obj("Aduken");
		for(int i = 0; i < 2; i++) Make.Add<ParticleEmitter>(Make.Obj("Aduken" + i, aduken.transform));

		Make.Add<SetLevel>(z, s => {
			s.cubePrefab = cube;
			s.griglia = griglia;
			s.pallone = pallone;
			s.mosse = mosse;
			s.GUICamera = buttonCam;
			s.clickedButtons = sprites;
			s.aduken = aduken;
			s.numCube = 5;
			s.offsetCube = 10;
			s.grigliaSpeed = 10;
			s.maxMiss = 3;
		});
	}
}
