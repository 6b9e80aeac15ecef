// The scan screen, scene "Mecanim": mecanimGUI and its screen, NetMath, a target for each player
// card (its model with AnimaTronic) and each video card, the ball, the card particle, the video
// surface, the main camera and TimeScaler.
using UnityEngine;

/// <summary>
/// Builds the scan screen. NetMath's card list drives two image targets per card: the card's own
/// target, holding a model with Animator, collider and AnimaTronic, and a "Z"-prefixed target
/// holding a VideoTarget. The GUI elements sit under MecanimGUI by name. pallaAnimTween is given
/// the ball and twelve named spots, and CardParticleScript flies from its start object toward
/// CollectorTarget.
/// </summary>
public static class MecanimScene {
	public const string Name = "Mecanim";

	public static void Build() {
		Make.NetMath();
		Make.Add<TimeScaler>(Make.Obj("TimeScaler"));
		// Make.MainCamera already adds an AudioSource; this adds a second one, and only this one
		// is given the music clip.
		Make.Add<AudioSource>(Make.MainCamera(new Vector3(0, 0, -10)).gameObject, a => a.clip = Make.Sound("music"));

		GameObject gui = Make.Obj("MecanimGUI");
		Make.Add<mecanimGUI>(gui, m => m.dim = 0.2f);
		Transform t = gui.transform;
		Make.Gui("SCANplay", t, 0.8f, 0.12f);
		Make.Gui("SCANqr", t, 0.8f, 0.12f);
		// The glow layers share the button's viewport point, so they sit over it.
		Make.Add<GUIlighter>(Make.Gui("SCANplayLight", t, 0.8f, 0.12f).gameObject);
		Make.Text("SCANplayText", t, 0.8f, 0.12f);
		Make.Text("SCANqrText", t, 0.8f, 0.12f);
		Make.Gui("SCANcollector", t, 1f, 1f);
		Make.Add<GUIlighter>(Make.Gui("SCANcollectorLight", t, 1f, 1f).gameObject);
		Make.Gui("SCANcollectorTextbg", t, 0.5f, 0.5f);
		Make.Text("SCANcollectorText", t, 0.5f, 0.5f);
		foreach(string name in new[] { "loading", "SCAN", "SCANTouch", "BlackFade" })
			Make.Gui(name, t, 0.5f, 0.5f);
		GameObject touch = Make.Obj("SCANtouch3DText", t, new Vector3(0, -3, 0));
		Make.Add<TextMesh>(touch);
		Make.Add<MeshRenderer>(touch);
		Make.Add<MeshRenderer>(Make.Obj("redArrow", t, new Vector3(0, -2, 0)));

		// The ball starts 10 units above the origin.
		GameObject palla = Make.Obj("Centro_Campista_Scarto_Palla", null, Vector3.up * 10);
		Make.Add<MeshRenderer>(palla);
		Make.Add<Animator>(palla);
		GameObject tween = Make.Obj("PallaTween", null, new Vector3(0, 0.5f, -1));
		// The tween object gets the ball and a half-second tween time; the spots below are its
		// children.
		Make.Add<pallaAnimTween>(tween, p => { p.palla = palla; p.tweenTime = 0.5f; });
		string[] moves = { "POR", "DEF", "CC", "ATT" };
		// The twelve spots are POR1..ATT3: i / 3 picks the role and i % 3 + 1 the number, and x =
		// i % 3 - 1 gives -1, 0 or 1. For example, i = 7 gives "CC2" at x 0.
		for(int i = 0; i < 12; i++)
			Make.Obj(moves[i / 3] + (i % 3 + 1), tween.transform, new Vector3(i % 3 - 1, 1, 2));
		Make.Obj("AnimResize");
		Make.Add<MeshRenderer>(Make.Obj("Video", null, new Vector3(0, 0, 1)));
		Make.Add<MeshRenderer>(Make.Obj("PlayButton", null, new Vector3(0, -2, 1)));
		Make.Add<MeshRenderer>(Make.Obj("NoConnection", null, new Vector3(0, 2, 1)));

		Transform collector = Make.Obj("CollectorTarget", null, new Vector3(2.8f, 5, 0)).transform;
		GameObject particle = Make.Obj("CardParticle");
		Make.Add<MeshRenderer>(particle);
		Make.Add<ParticleSystem>(particle);
		Make.Add<AudioSource>(particle);
		Make.Add<CardParticleScript>(particle, c => {
			c.target = collector;
			// The start point lies 5 units behind the origin, toward the camera.
			c.startPosition = Make.Obj("CardParticleStart", null, new Vector3(0, 0, -5)).transform;
			c.sound = Make.Sound("cardCollected");
		});

		string[] players = Make.Players();
		for(int i = 0; i < players.Length; i++) {
			GameObject model = Make.Obj(players[i], Make.Target(players[i]).transform);
			// Tags by index in NetMath's order: 0-2 POR, 3-10 DEF, 11-15 CC, 16-22 ATT, and any
			// later card is Untagged. For example, i = 11 gives CC.
			model.tag = i <= 2 ? "POR" : i <= 10 ? "DEF" : i <= 15 ? "CC" : i <= 22 ? "ATT" : "Untagged";
			// Every model starts in the IDLE state.
			Make.Add<Animator>(model, a => a.state = "IDLE");
			Make.Add<BoxCollider>(model, b => { b.center = Vector3.up; b.size = new Vector3(2, 4, 1); });
			Make.Add<MeshRenderer>(model);
			Make.Add<AnimaTronic>(model, a => a.demo = false);
			// The video target is a separate root object, not a child of the card's target.
			Make.Add<VideoTarget>(Make.Target("Z" + players[i]));
		}
	}
}
