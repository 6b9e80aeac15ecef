// Goalkeeping, scene "AR_GiocoParate" (1 unit = 1 m; the AR camera at the origin looks along +z):
// the shared overlay, giocoParate on zGameControl, the striker cards (kicker and its clips) 16 in
// front, the ball at 15, the goal at 8: 10 spots under "Targets" (layer 10; 0-4 upper row, 5-9
// lower, left to right on screen), the grill pieces on them, the keeper, the net before them; the
// bar; the BulletTimer rig with its bullet camera.
using UnityEngine;

public static class ParateScene {
	public const string Name = "AR_GiocoParate";

	public static void Build() {
		GameObject z = GameScene.Build(16, 22, card => {
			card.transform.parent.position = new Vector3(0, -1.2f, 16);
			Make.Add<MeshRenderer>(card);
			Animation a = Make.Add<Animation>(card);
			Make.Clip(a, "IdleAnimations", 2f, true);
			Make.Clip(a, "Tiro1", 1.6f, false, "0.2:StartAnim", "1:kickBall", "1.5:EndAnim");
			Make.Clip(a, "TiroFinto", 1f, false, "0.2:StartAnim", "0.6:finta");
			Make.Clip(a, "TiroF1", 1f, false, "0.4:kickBall", "0.9:EndAnim");
			Make.Clip(a, "TiroF2", 1.3f, false, "0.7:kickBall", "1.2:EndAnim");
			foreach(string c in new[] { "KickerWin1", "KickerWin2", "KickerLose1", "KickerLose2", "KickerLose3" })
				Make.Clip(a, c, 1.5f, false);
			Make.Add<kicker>(card);
		}, "SecondCamera");
		Camera ar = Camera.main;
		Make.Add<AudioSource>(ar.gameObject);

		GameObject keeper = Make.Obj("Portiere", null, new Vector3(0, -1.2f, 8.5f));
		Make.Add<MeshRenderer>(keeper);
		Animation k = Make.Add<Animation>(keeper);
		Make.Clip(k, "GkIdle", 2f, true);
		for(int i = 1; i <= 10; i++) {
			// The middle column is caught (held), the others are parried.
			Make.Clip(k, "Parata" + i, 1f, false, i % 5 == 3 ? "0.3:TakenBallwithBlock" : "0.3:TakenBall");
			Make.Clip(k, "Ritorno" + i, 1f, false, "1:Idle");
		}
		Make.Add<goalkeeper>(keeper);

		Transform targets = Make.Obj("Targets").transform;
		lightTheGrill grill = Make.Add<lightTheGrill>(Make.Obj("Griglia"), l => l.grillChild = new Transform[10]);
		for(int i = 0; i < 10; i++) {
			Vector3 p = new Vector3(i % 5 - 2, i < 5 ? 0.6f : -0.6f, 8);
			GameObject t = Make.Obj("Target" + i, targets, p);
			t.layer = 10;
			Make.Add<BoxCollider>(t, b => b.size = new Vector3(0.9f, 1.1f, 0.2f));
			Make.Add<MeshRenderer>(t);
			grill.grillChild[i] = Make.Obj("Grill" + i, grill.transform, p + Vector3.back * 0.1f).transform;
			Make.Add<MeshRenderer>(grill.grillChild[i].gameObject, r => r.enabled = false);
		}
		GameObject rete = Make.Obj("Rete");
		Make.Clip(Make.Add<Animation>(rete), "MuoviRete", 1f, false);
		GameObject reteMesh = Make.Obj("ReteMesh", rete.transform, new Vector3(0, 0, 7));
		Make.Add<BoxCollider>(reteMesh, b => b.size = new Vector3(5.2f, 2.6f, 0.2f));
		Make.Add<MoveNet>(reteMesh);

		GameObject palla = Make.Obj("Palla", null, new Vector3(0, -1f, 15));
		palla.transform.localScale = Vector3.one * 0.4f;
		Make.Add<Rigidbody>(palla, r => r.useGravity = false);
		Make.Add<SphereCollider>(palla);
		Make.Add<MeshRenderer>(palla);

		GUITexture bar = Make.Gui("Barra", null, 0.5f, 0.12f);
		bar.pixelInset = new Rect(-400, -25, 800, 50);
		bar.color = Color.red;

		GameObject rig = Make.Obj("BulletTimer", null, new Vector3(0, 0, 6.5f));
		Camera bullet = Make.Add<Camera>(Make.Obj("BulletCamera", rig.transform));
		Make.Add<AmplifyColorEffect>(bullet.gameObject);
		BulletTimer bt = Make.Add<BulletTimer>(rig, b => { b.bulletCamera = bullet; b.mainCamera = ar; });

		Make.Add<giocoParate>(z, g => { g.palla = palla; g.portiere = keeper.transform; g.grill = grill; g.bar = bar; g.bulletTimer = bt; });
	}
}
