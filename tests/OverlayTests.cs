/*
 * Tests the in-game overlay through the penalty game. Tap hits the centre of an element's
 * guiTexture screenRect, so the tests follow the layout instead of fixed coordinates. The kicks
 * come from RigoriTests.Play and Kick. Setting savedCount to 4 before a held kick (seed 2) makes
 * that kick the fifth save, which ends the game.
 */
using UnityEngine;
using Xunit;

// The in-game overlay (menuGUI, tutorialNew, TargetInGame, FacebookKA), checked on the penalty game.
public class OverlayTests {
	static bool Shown(string name) { return Host.Find(name).guiTexture.enabled; }
	static string Text(string name) { return RigoriTests.Text(name); }
	static void Tap(string name) { Rect r = Host.Find(name).guiTexture.screenRect; Host.Tap(r.center.x, r.center.y); }

	[Fact]
	public void GameOverSavesOnlyABeatenRecordAndSharesThePoints() {
		giocoRigori g = RigoriTests.Play();
		// Seed 0 scores, and that single goal is what shows up as 100 points at game over.
		RigoriTests.Kick(0);
		g.savedCount = 4;
		RigoriTests.Kick(2);
		Assert.Equal("Perdu", Text("GameOverText"));
		Assert.Equal("100", Text("PointsText"));
		Assert.Equal("100", Text("RecordText"));
		Tap("FacebookButton");
		// The last opened URL must carry the 100 points inside its percent-encoded text.
		Assert.Contains("marqu%C3%A9%20100%20points", Application.openedURLs[Application.openedURLs.Count - 1]);
		Host.Lose();
		Host.Frames(1);
		// The game-over screen stays up after the card is lost.
		Assert.True(Shown("GameOver"));

		// Play(false) skips Fresh.Start, so the record saved in the first run is still on disk.
		g = RigoriTests.Play(false);
		g.savedCount = 4;
		RigoriTests.Kick(2);
		// A 0-point run leaves the record at 100, since only a beaten record is written.
		Assert.Equal("0", Text("PointsText"));
		Assert.Equal("100", Text("RecordText"));
		Tap("GameOver");
		// Tapping the game-over screen restarts, and GameOver hides about a second later.
		Host.Wait(1.1f);
		Assert.False(Shown("GameOver"));
		RigoriTests.Kick(0);
		g.savedCount = 4;
		RigoriTests.Kick(2);
		Assert.Equal("100", Text("PointsText"));
		Assert.Equal("100", Text("RecordText"));
		// A score of 100 only equals the record, and game_1_record must still read 100.
		Assert.Equal(100f, Host.Find("NetMath").GetComponent<NetMath>().ppGetFloat("game_1_record"));
	}

	[Fact]
	public void PauseStopsTimeAndRetryRestartsWithTheScoreCleared() {
		giocoRigori g = RigoriTests.Play();
		RigoriTests.Kick(0);
		Tap("PauseButton");
		// Pause sets timeScale to 0 and shows the Retry and Back buttons; a second tap on Pause
		// restores 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("RetryButton") && Shown("BackButton"));
		Tap("PauseButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("RetryButton") || Shown("BackButton"));
		Tap("PauseButton");
		Tap("RetryButton");
		// Retry must leave timeScale at 1 and clear the score; the wait lets the restart run.
		Host.Wait(1.1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("RetryButton"));
		Assert.Equal("0", Text("GreenGUIText"));
		g.savedCount = 4;
		RigoriTests.Kick(2);
		Assert.Equal("0", Text("PointsText"));
		Tap("PauseButton");
		Tap("BackButton");
		// Back leaves the game for the Mecanim scene.
		Assert.Equal("Mecanim", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialShowsBothTextsThenPlayAndIsSkippedOnTheNextFind() {
		Fresh.Start("AR_GiocoRigori");
		Host.Frames(2);
		// On the first find, two tutorial texts show for about 4 s each. Then the game HUD appears
		// and game_1_tutorialNum is stored as 1, so a later find skips the tutorial.
		Assert.True(Shown("SCAN") && Shown("Title"));
		Host.Track("Lloris");
		Host.Frames(3);
		GUIText tutorial = Host.Find("Tutorial").guiText;
		Assert.Equal("Coupe le ballon\npour tirer au but", tutorial.text);
		Assert.False(Shown("PauseButton") || Shown("SCAN"));
		Host.Wait(4.1f);
		Assert.Equal("Rester distant\nde la carte", tutorial.text);
		Host.Wait(4.1f);
		Assert.False(tutorial.enabled);
		Assert.True(Shown("PauseButton") && Shown("GreenGUI") && Shown("RedGUI"));
		Assert.Equal(1f, Host.Find("NetMath").GetComponent<NetMath>().ppGetFloat("game_1_tutorialNum"));
		Host.Lose();
		Host.Frames(1);
		Assert.True(Shown("SCAN"));
		Assert.False(Shown("GreenGUI"));
		Host.Track("Lloris");
		Host.Frames(3);
		Assert.False(tutorial.enabled);
		Assert.True(Shown("GreenGUI"));
	}

	[Fact]
	public void WrongCardBlinksTheHintUntilLost() {
		Fresh.Start("AR_GiocoRigori");
		Host.Frames(2);
		Host.Track("Debuchy");
		Host.Frames(3);
		GUIText hint = Host.Find("WrongTargetText").guiText;
		Assert.Equal("Mauvaise carte\nVise le gardien", hint.text);
		// min tracks the lowest green value of the hint colour, and back is only recorded after
		// green has dropped below 0.1. A back value above 0.9 therefore shows that the hint faded
		// and returned within the 90 frames.
		float min = 1, back = 0;
		for(int i = 0; i < 90; i++) {
			Host.Frames(1);
			min = Mathf.Min(min, hint.color.g);
			if(min < 0.1f) back = Mathf.Max(back, hint.color.g);
		}
		Assert.True(back > 0.9f && hint.enabled);
		Host.Lose();
		Host.Frames(1);
		Assert.False(hint.enabled);
	}
}
