/*
 * Drives the goalkeeper game after Begin has tracked a striker and tapped through the tutorial.
 * Green reads whether the Barra bar's colour is exactly Color.green. Save waits for that, taps the
 * screen point of the current target and waits until the save counter shows the expected number.
 * The static game field is set by Begin and read by the helpers, so Begin must run first in each
 * test. This Until asserts its condition after the 900-frame cap, so a timeout fails inside the
 * helper.
 */
using System;
using UnityEngine;
using Xunit;

public class ParateTests {
	static giocoParate game;
	static string Text(string name) { return Host.Find(name).guiText.text; }
	static bool Green() { return Host.Find("Barra").guiTexture.color == Color.green; }
	static void Until(Func<bool> done) {
		for(int i = 0; i < 900 && !done(); i++) Host.Frames(1);
		Assert.True(done());
	}
	static void TapSpot(Transform spot) {
		Vector3 p = Camera.main.WorldToScreenPoint(spot.position);
		Host.Tap(p.x, p.y);
	}
	static void Save(int saves) {
		Until(Green);
		TapSpot(game.target);
		// "" + saves turns the count into the label text, so Save(3) waits for "3".
		Until(() => Text("GreenGUIText") == "" + saves);
	}

	// A striker tracked and the tutorial tapped through.
	static void Begin() {
		Fresh.Start("AR_GiocoParate");
		Host.Frames(2);
		Host.Track("Giroud");
		Host.Wait(0.2f);
		Host.Tap(540, 300);
		Host.Wait(0.2f);
		Host.Tap(540, 300);
		game = Host.Find("zGameControl").GetComponent<giocoParate>();
	}

	[Fact]
	public void TapOnTheShownSpotWhileTheBarIsGreenSavesWithAReplay() {
		Begin();
		Save(1);
		Host.Frames(2);
		// After a save, animSpeed drops to 0 and BulletCamera takes over. The ball then holds
		// still for 0.5 s, and once animSpeed returns to 1 it moves more than one unit within a
		// second.
		Assert.Equal(0f, game.animSpeed);
		Assert.True(Host.Find("BulletCamera").camera.enabled);
		Vector3 held = game.palla.transform.position;
		Host.Wait(0.5f);
		Assert.Equal(held, game.palla.transform.position);
		Until(() => game.animSpeed == 1f);
		Host.Wait(1f);
		Assert.True(Vector3.Distance(held, game.palla.transform.position) > 1f);
		Assert.Equal("0", Text("RedGUIText"));
	}

	[Fact]
	public void RetryDuringTheReplayLeavesTheNextKickToBeSaved() {
		Begin();
		Save(1);
		Host.Frames(2);
		Assert.Equal(0f, game.animSpeed);
		// Pause and then Retry are tapped during the frozen replay; the next kick must still be
		// savable from a zero count.
		foreach(string button in new[] { "PauseButton", "RetryButton" }) {
			Rect r = Host.Find(button).guiTexture.screenRect;
			Host.Tap(r.center.x, r.center.y);
		}
		Until(() => Text("GreenGUIText") == "0");
		Save(1);
		Assert.Equal("0", Text("RedGUIText"));
	}

	[Fact]
	public void TooSoonTooLateOrAnotherSpotIsAGoal() {
		Begin();
		// Three wrong taps each give a goal: too soon before the bar turns green, too late after
		// it, and on the other spot while it is green.
		Until(() => game.target != null);
		TapSpot(game.target);
		Assert.Equal("...trop tôt!", Text("LabelText"));
		Until(() => Text("RedGUIText") == "2");
		TapSpot(game.target);
		Assert.Equal("...trop tard!", Text("LabelText"));
		Until(Green);
		// This picks whichever of Target0 and Target1 is not the current target.
		TapSpot(Host.Find(game.target.name == "Target0" ? "Target1" : "Target0").transform);
		Assert.Equal("Raté!", Text("LabelText"));
		Until(() => Text("RedGUIText") == "3");
		Assert.Equal("0", Text("GreenGUIText"));
	}

	[Fact]
	public void ACardFoundAgainDuringTheCelebrationKeepsTheNewSeries() {
		Begin();
		// With 9 saves, the next save is the tenth and clears the level.
		game.savedCount = 9;
		Save(10);
		// After the replay, in the 3 s celebration of the cleared level.
		Host.Wait(6f);
		Host.Lose();
		Host.Frames(1);
		Host.Track("Giroud");
		Host.Wait(0.5f);
		// The value set after the new find must survive past the end of the old celebration.
		game.savedCount = 1;
		Host.Wait(3f);
		Assert.Equal(1, game.savedCount);
	}

	[Fact]
	public void TenKicksMakeTheFirstLevelAndFiveGoalsEndTheGame() {
		Begin();
		// Six saves plus four goals make the ten kicks of level 1. Niveau 2 resets both counters,
		// and a fifth goal in level 2 ends the game.
		for(int i = 1; i <= 6; i++) Save(i);
		Until(() => Text("RedGUIText") == "4");
		Until(() => Text("LabelText") == "Niveau 2");
		Assert.Equal("0", Text("RedGUIText"));
		Assert.Equal("0", Text("GreenGUIText"));
		Until(() => Text("RedGUIText") == "5");
		Until(() => Host.Find("GameOver").guiTexture.enabled);
		Assert.Equal("Perdu", Text("GameOverText"));
	}
}
