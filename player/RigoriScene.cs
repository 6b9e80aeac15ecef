// Penalty kicks, scene "AR_GiocoRigori": the shared overlay, giocoRigori on zGameControl, the
// goal (1 unit = 1 cm) at the card, 1250 in front of the AR camera: 13 targets (0-4 upper row,
// 5-9 lower, 10-12 the posts), the posts, the net; the ball riding on GUICamera; the keepers.
using UnityEngine;

/// <summary>
/// Builds the penalty scene on top of GameScene's shared parts. Cards 0-2 become keepers with save
/// and return clips and a goalkeeper. The AR camera is placed facing the goal and given child
/// cameras, including GUICamera, which carries the ball. The goal holds targets, a post frame and a
/// moving net, and giocoRigori receives the ball, the finger trail and GUICamera.
/// </summary>
public static class RigoriScene {
	public const string Name = "AR_GiocoRigori";

	public static void Build() {
		GameObject z = GameScene.Build(0, 2, card => {
			Make.Add<MeshRenderer>(card);
			Animation a = Make.Add<Animation>(card);
			Make.Clip(a, "GkIdle", 2f, true);
			for(int i = 1; i <= 10; i++) {
				// i % 5 == 3 picks Parata3 and Parata8, the middle column, which fire
				// TakenBallwithBlock; the rest fire TakenBall.
				Make.Clip(a, "Parata" + i, 1f, false, i % 5 == 3 ? "0.4:TakenBallwithBlock" : "0.4:TakenBall");
				Make.Clip(a, "Ritorno" + i, 1f, false);
			}
			for(int i = 1; i <= 3; i++) Make.Clip(a, "KickerLose" + i, 1.5f, false);
			Make.Add<goalkeeper>(card);
		}, "SecondCamera");
		Transform ar = Camera.main.transform;
		// The camera sits 120 high and 1250 out, turned 180° to face back toward the goal at the
		// origin, tilted 5° down.
		ar.position = new Vector3(0, 120, 1250);
		ar.eulerAngles = new Vector3(5, 180, 0);
		// The shake camera starts disabled.
		Make.Add<Camera>(Make.Obj("ShakeCamera", ar), c => c.enabled = false);
		Camera fingerCam = Make.Add<Camera>(Make.Obj("FingerCamera", ar));
		Camera guiCam = Make.Add<Camera>(Make.Obj("GUICamera", ar));
		GameObject trail = Make.Obj("FingerTrail", fingerCam.transform, Vector3.forward * 4);
		Make.Add<TrailRenderer>(trail);

		// As a child of GUICamera, the ball stays 80 below and 160 ahead of that camera, at scale
		// 22.
		GameObject palla = Make.Obj("Palla", guiCam.transform, new Vector3(0, -80, 160));
		palla.transform.localScale = Vector3.one * 22;
		Make.Add<TrailRenderer>(palla);
		Make.Add<ParticleSystem>(palla);
		GameObject model = Make.Obj("PallaModel", palla.transform);
		Make.Add<Rigidbody>(model);
		Make.Add<SphereCollider>(model);
		Make.Add<MeshRenderer>(model);

		GameObject msg = Make.Obj("TextMsg", null, new Vector3(0, 300, 0));
		Make.Add<TextMesh>(msg);
		Make.Add<MeshRenderer>(msg);

		Transform terreno = Make.Obj("TerrenoPorta").transform;
		Make.Add<MeshRenderer>(terreno.gameObject);
		Transform targets = Make.Obj("Targets", terreno).transform;
		// x = i % 5 * 150 - 300 gives -300..300 in steps of 150; i < 5 sets y to 180, otherwise
		// 50. For example, Target7 is at (0, 50).
		for(int i = 0; i < 10; i++) Make.Obj("Target" + i, targets, new Vector3(i % 5 * 150 - 300, i < 5 ? 180 : 50, 0));
		// Targets 10-12 sit on the crossbar at 244 and on the posts at x ±366, height 120.
		Make.Obj("Target10", targets, new Vector3(0, 244, 0));
		Make.Obj("Target11", targets, new Vector3(366, 120, 0));
		Make.Obj("Target12", targets, new Vector3(-366, 120, 0));
		GameObject pali = Make.Obj("Pali Regolamentari", terreno, new Vector3(0, 122, 0));
		pali.transform.localScale = new Vector3(752, 264, 20);
		Make.Add<MeshCollider>(pali);
		// The box collider's size is in the scaled local space, so it spans about 714 by 238 and
		// is centred 20 in front of the frame.
		Make.Add<BoxCollider>(pali, b => { b.center = new Vector3(0, 0, -1); b.size = new Vector3(0.95f, 0.9f, 1); });
		Make.Add<PaliShake>(pali);
		GameObject rete = Make.Obj("Rete", terreno);
		Make.Clip(Make.Add<Animation>(rete), "MuoviRete", 1f, false);
		GameObject net = Make.Obj("ReteMesh", rete.transform, new Vector3(0, 122, -150));
		// The net box is 732 by 244, as deep as 100, and centred 150 behind the goal line.
		Make.Add<BoxCollider>(net, b => b.size = new Vector3(732, 244, 100));
		Make.Add<MoveNet>(net);

		Make.Add<giocoRigori>(z, g => {
			g.palla = palla;
			g.fingerTrail = trail.transform;
			g.GUICamera = guiCam;
			g.speed = 1000;
		});
	}
}
