// The menu for players with no card to scan: background and tutorial images (NoScanLand), the play
// button (NoScanPlayLand) to the scan screen, the collector icon with its glow, "+N" text and
// loading image, and NetMath.
using UnityEngine;

public static class NoScanScene {
	public const string Name = "NoScan";

	public static void Build() {
		Make.NetMath();
		Make.MainCamera(Vector3.zero);
		string[] tuts = { "tutorial", "hint", "background" };
		float[] pos = { 0.5f, 0.6f, 0.25f, 0.55f, 0.5f, 0.5f };
		for(int i = 0; i < 3; i++) {
			int tut = i;
			Make.Add<NoScanLand>(Make.Gui(tuts[i], null, pos[2 * i], pos[2 * i + 1]).gameObject, n => n.tut = tut);
		}
		Make.Add<NoScanPlayLand>(Make.Gui("play", null, 0.5f, 0.5f).gameObject, p => p.stocazzo = "Mecanim");
		Make.Gui("loading", null, 0.5f, 0.5f).pixelInset = new Rect(-270, -270, 540, 540);
		GUITexture icon = Make.Gui("CollectorIcon", null, 0.8f, 0.12f);
		icon.pixelInset = new Rect(-108, -108, 216, 216);
		GUITexture glow = Make.Gui("glow", icon.transform, 0.8f, 0.12f);
		glow.pixelInset = new Rect(-162, -162, 324, 324);
		Make.Add<GUIlighter>(glow.gameObject, l => l.dim = 0.2f);
		Make.Add<CollectorIcon>(icon.gameObject, c => {
			c.glow = glow.gameObject; c.dim = 0.2f;
			c.collText = Make.Text("collText", icon.transform, 0.8f, 0.12f);
			c.collTextbg = Make.Gui("collTextbg", icon.transform, 0.8f, 0.12f);
		});
	}
}
