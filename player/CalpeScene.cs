// Scene "Calpe": the passing demo (CalpeControl on the clickable goal) and the SHOOT photo button
// (CalpeShotfff with its Aperture, on the camera). The Animators' states are set by `state`.
using UnityEngine;

public static class CalpeScene {
	public const string Name = "Calpe";

	public static void Build() {
		Camera cam = Make.MainCamera(new Vector3(0, 600, -400));
		cam.transform.rotation = Quaternion.Euler(40, 0, 0);
		Aperture aper = Make.Add<Aperture>(cam.gameObject);
		Make.Add<CalpeShotfff>(cam.gameObject, s => s.aper = aper);
		Transform[] place = { Make.Obj("Place0").transform, Make.Obj("Place1", null, new Vector3(150, 0, 150)).transform, Make.Obj("Place2", null, new Vector3(0, 0, 400)).transform };
		Animator ball = Body("Ball", place[0], Vector3.zero, "Base Layer.New State");
		Animator[] players = { Body("Player0", place[0], Vector3.zero, "Base Layer.idle"), Body("Player1", null, new Vector3(150, 0, 150), "New Layer.idle") };
		GameObject goal = Make.Obj("Goal", null, new Vector3(0, 0, 600));
		goal.transform.localScale = new Vector3(300, 100, 20);
		Make.Add<BoxCollider>(goal);
		Make.Add<MeshRenderer>(goal);
		Make.Add<CalpeControl>(goal, c => { c.ball = ball.transform; c.place = place; c.players = players; c.speed = 2; });
	}

	static Animator Body(string name, Transform parent, Vector3 at, string state) {
		GameObject go = Make.Obj(name, parent, at);
		Make.Add<MeshRenderer>(go);
		return Make.Add<Animator>(go, a => a.state = state);
	}
}
