// The part every AR_Gioco* scene shares: the menuGUI overlay with its children, NetMath with
// FacebookKA, zGameControl with audioController, the cameras menuGUI finds, the AR camera, and one
// card target per card: the game's role cards with TargetInGame on their model, every other card
// with the wrong-card hint. Each game adds its controller and decorates its role's card models.
using System;
using UnityEngine;

public static class GameScene {
	public static readonly string[] Sounds = { "hadoken", "winSound", "loseSound", "rightGuitar", "wrongGuitar", "kickSound", "startSound", "savedSound", "paloSound", "glassCrack", "cutSound", "explosionSound", "lightningBall" };

	// Cards first..last (NetMath order) are the game's role; model decorates each of their models.
	public static GameObject Build(int first, int last, Action<GameObject> model, params string[] cameras) {
		NetMath net = Make.NetMath();
		Make.Add<FacebookKA>(net.gameObject, f => f.appId = "000000000000000");

		GameObject menu = Make.Obj("MenuGUI");
		Make.Add<menuGUI>(menu, m => {
			m.dim = 0.15f;
			m.playTexture = Make.Tex("play");
			m.retryPush = Make.Tex("retryPush");
			m.backPush = Make.Tex("backPush");
			m.gameOverPush = Make.Tex("gameOverPush");
			m.facebookPush = Make.Tex("facebookPush");
		});
		Transform t = menu.transform;
		Make.Add<tutorialNew>(Make.Text("Tutorial", t).gameObject, c => c.enabled = false);
		Make.Gui("PauseButton", t, 0.45f, 1f).enabled = false;
		Make.Text("GreenGUIText", Make.Gui("GreenGUI", t, 0.2f, 1f).transform);
		Make.Text("RedGUIText", Make.Gui("RedGUI", t, 1f, 1f).transform);
		foreach(string name in new[] { "RetryButton", "BackButton", "PointsRecord", "FacebookButton", "FacebookLightButton", "LoadingScene", "SCAN" })
			Make.Gui(name, t, 0.5f, 0.5f);
		Make.Text("GameOverText", Make.Gui("GameOver", t, 0.5f, 0.5f).transform);
		Make.Text("LabelText", Make.Gui("Label", t, 0.5f, 0.5f).transform);
		Make.Text("TitleText", Make.Gui("Title", t, 0.5f, 0.6f).transform);
		Make.Text("PointsText", t.Find("PointsRecord"));
		Make.Text("RecordText", t.Find("PointsRecord"));
		Make.Text("WrongTargetText", t);

		foreach(string cam in cameras) Make.Add<Camera>(Make.Obj(cam));
		Make.MainCamera(Vector3.zero, "ARCamera");

		GameObject z = Make.Obj("zGameControl");
		Make.Add<AudioSource>(z);
		audioController audio = Make.Add<audioController>(z);
		foreach(string s in Sounds) typeof(audioController).GetField(s).SetValue(audio, Make.Sound(s));

		string[] players = Make.Players();
		for(int i = 0; i < players.Length; i++) {
			GameObject card = Make.Obj(players[i], Make.Target(players[i]).transform);
			bool right = i >= first && i <= last;
			Make.Add<TargetInGame>(card, c => c.wrongCard = !right);
			if(right) model(card);
		}
		return z;
	}
}
