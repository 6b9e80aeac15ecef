// The collector: zGameController (CollectorControl, GuiCard, sounds), RotatorGioc, the 24 cards
// under "Cards" named 1..24, the background, the main camera with its music, the back button
// (NoScanPlayLand) to the scan screen with its loading image, and NetMath.
using UnityEngine;

/// <summary>
/// Builds the card collector scene: the cards, their controller and the GUI. Each card object is
/// named by its 1-based index in NetMath's player order and carries a Card with placeholder
/// details. One zGameController object carries CollectorControl, which is handed the camera, the
/// rotator and the Cards parent, and GuiCard.
/// </summary>
public static class CollectorScene {
	public const string Name = "Collector";

	public static void Build() {
		Make.NetMath();
		Make.Gui("Background", null, 0.5f, 0.5f);
		// The back button's string is the name of the scene it opens.
		Make.Add<NoScanPlayLand>(Make.Gui("Back", null, 0.5f, 0.5f).gameObject, p => p.stocazzo = "Mecanim");
		// Centres a 540-pixel square on the viewport point (0.5, 0.5).
		Make.Gui("loading", null, 0.5f, 0.5f).pixelInset = new Rect(-270, -270, 540, 540);
		Camera cam = Make.MainCamera(Vector3.zero);
		cam.audio.clip = Make.Sound("collectorMusic");
		GameObject rotator = Make.Obj("RotatorGioc"), cards = Make.Obj("Cards");
		string[] players = Make.Players();
		for(int i = 0; i < players.Length; i++) {
			GameObject go = Make.Obj("" + (i + 1), cards.transform);
			go.transform.localScale = new Vector3(2f, 3f, 0.1f);
			// Each init lambda runs inside Make.Add before the loop advances, so it reads the
			// current i and players[i].
			Make.Add<SpriteRenderer>(go, s => s.sprite = Make.Sprite(players[i]));
			Make.Add<BoxCollider>(go);
			Make.Add<Card>(go, c => {
				c.pLastname = players[i]; c.pName = "Prénom"; c.pClub = "Club"; c.pDate = "01/01/1990";
				// pNum matches the object name; for example, i = 0 gives "1".
				c.pLieu = "Paris"; c.pTaille = "1,80 m"; c.pPoids = "75 kg"; c.pPoste = "Poste"; c.pNum = "" + (i + 1);
				c.textureGioc = Make.Tex("photo" + players[i]);
				c.mancaTexture = Make.Sprite("missingCard");
			});
		}
		GameObject z = Make.Obj("zGameController");
		Make.Add<AudioSource>(z);
		Make.Add<CollectorControl>(z, c => {
			c.maincamera = cam; c.rotatorGioc = rotator; c.Cards = cards;
			c.cardRadius = 10f; c.cameraDist = 10f; c.rotSpeed = 0.5f; c.swipeSpeed = 90f; c.swipePercent = 0.2f; c.swipeMinTime = 0.5f;
			c.click = Make.Sound("click"); c.clickWrong = Make.Sound("clickWrong"); c.frush = Make.Sound("swish");
		});
		Make.Add<GuiCard>(z, g => {
			g.TextNomeStyle = new GUIStyle(); g.TextDescrStyle = new GUIStyle();
			g.sfondoCollector = Make.Tex("sfondoCollector"); g.close = Make.Tex("close");
		});
	}
}
