/*
 * Drives the fruit-cutting game end to end: each test starts from an empty save folder, tracks a
 * card, waits for a flying ball with Flying, then either swipes through it with Cut or lets balls
 * fall, and reads the score labels. Text returns null for a disabled GUIText, so an assertion of
 * null means the label is hidden, not empty. Until polls one frame at a time and gives up after
 * 1800 frames without failing, so a condition that never holds only shows up in the assertion that
 * follows.
 */
using UnityEngine;
using Xunit;

public class FruitTests {
	static string Text(string name) { GUIText t = Host.Find(name).guiText; return t.enabled ? t.text : null; }
	static void Until(System.Func<bool> done) { for(int i = 0; i < 1800 && !done(); i++) Host.Frames(1); }

	// Tracks a defender past the tutorial, then waits until a ball of the tag is flying.
	static Collider Flying(string tag) {
		Fresh.Start("AR_GiocoFruit");
		Host.Frames(1);
		Host.Track("Evra");
		Host.Wait(5);
		// A fixed seed makes the sequence of launched balls repeat from run to run.
		Random.seed = 3;
		// The launch point is read once, so a ball still resting on it does not count as flying.
		Vector3 start = Host.Find("PallaStart").transform.position;
		Collider ball = null;
		// A match needs the tag, a name that differs from the tag, an enabled collider and a
		// position off the start point. The assignment inside the lambda keeps the last search
		// result for the return, which stays null if the frame cap runs out.
		Until(() => (ball = System.Array.Find(Object.FindObjectsOfType(typeof(Collider)) as Collider[], c => c.tag == tag && c.name != tag && c.enabled && c.transform.position != start)) != null);
		return ball;
	}

	// A swipe from 300 px to the left, then following the ball as the AR camera sees it.
	static void Cut(Collider ball) {
		// The swipe starts 300 px to the left of the ball's screen position, so the first move
		// sweeps horizontally across it.
		Vector3 p = Camera.main.WorldToScreenPoint(ball.transform.position);
		Host.Down(p.x - 300, p.y);
		// Each move re-aims at the ball's current screen point, because the ball keeps flying
		// between moves; the loop stops early once the collider is disabled.
		for(int i = 0; i < 10 && ball.enabled; i++) {
			p = Camera.main.WorldToScreenPoint(ball.transform.position);
			Host.Move(p.x, p.y);
		}
		Host.Up(p.x, p.y);
	}

	[Fact]
	public void ASwipeCutsAWhiteBall() {
		Cut(Flying("PallaFruit"));
		Assert.Equal("1", Text("GreenGUIText"));
		Assert.Equal("0", Text("RedGUIText"));
	}

	[Fact]
	public void ThreeUncutWhiteBallsCrackTheScreenToGameOver() {
		Flying("PallaFruit");
		// The baseline lets the assertion count only the vibrations caused by these misses.
		int vibrations = Handheld.vibrations;
		Until(() => Text("RedGUIText") == "2");
		Assert.Null(Text("GameOverText"));
		Assert.Equal("crash2", GameObject.Find("PianoCamera").renderer.material.mainTexture.name);
		Until(() => Text("RedGUIText") == "3");
		Assert.Equal(3, Handheld.vibrations - vibrations);
		Assert.Equal("Perdu", Text("GameOverText"));
		Assert.NotNull(GameObject.Find("CrashBall"));
	}

	[Fact]
	public void CuttingABombEndsTheGame() {
		Cut(Flying("PallaFruitBomba"));
		Assert.Equal("Perdu", Text("GameOverText"));
		Assert.NotNull(GameObject.Find("GameOverExplosion"));
	}

	[Fact]
	public void ABombCutWhileTheLevelChangesStillEndsTheGame() {
		Collider bomb = Flying("PallaFruitBomba");
		// The level is cleared, as CheckEnd does, while the bomb is still flying.
		Host.Find("zGameControl").GetComponent<GiocoFruit>().StartCoroutine("NewLevel");
		// The swipe lands after NewLevel has started, and the 3.5 s wait lets the level change run
		// on before game over is checked.
		Cut(bomb);
		Host.Wait(3.5f);
		Assert.Equal("Perdu", Text("GameOverText"));
		Assert.NotNull(GameObject.Find("GameOverExplosion"));
	}

	[Fact]
	public void ACardFoundAgainJustAfterAMissOrDuringAKickStartsCleanly() {
		Flying("PallaFruit");
		Until(() => Text("RedGUIText") == "1");
		// The card is lost right after the first miss and found again, and Engine.errors must stay
		// empty.
		Host.Lose();
		Host.Frames(1);
		Host.Track("Evra");
		Host.Wait(1f);
		Assert.Empty(Engine.errors);
		Animation kicker = Host.Find("Evra").animation;
		Until(() => kicker.IsPlaying("TiroFruit"));
		// The second loss falls while the kicker's TiroFruit clip is playing.
		Host.Lose();
		Host.Frames(1);
		Host.Track("Evra");
		Host.Wait(1f);
		Assert.Empty(Engine.errors);
	}
}
