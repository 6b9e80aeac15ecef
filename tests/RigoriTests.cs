/*
 * Drives the penalty game through Play and Kick, which OverlayTests reuses. Kick seeds
 * UnityEngine.Random before a straight upward swipe from y 300 to 1300, so each seed repeats the
 * same outcome, then waits for the kick to play out. Play(false) calls Host.Start without
 * Fresh.Start, which keeps the previous save folder.
 */
using UnityEngine;
using Xunit;

public class RigoriTests {
	// Opens the penalty game, finds the keeper Lloris, taps through the tutorial, waits for the kick.
	internal static giocoRigori Play(bool fresh = true) {
		if(fresh) Fresh.Start("AR_GiocoRigori");
		else Host.Start("AR_GiocoRigori");
		Host.Frames(2);
		Host.Track("Lloris");
		Host.Frames(3);
		Host.Tap(540, 960);
		Host.Tap(540, 960);
		Host.Wait(1.1f);
		return Host.Find("zGameControl").GetComponent<giocoRigori>();
	}
	// A straight swipe up; seed 0 scores (target 8), seed 2 is held (target 7), seed 5 parried (target 6).
	internal static void Kick(int seed, float wait = 4.5f) {
		UnityEngine.Random.seed = seed;
		Host.Swipe(540, 300, 540, 1300);
		Host.Wait(wait);
	}
	internal static string Text(string name) { return Host.Find(name).guiText.text; }

	[Fact]
	public void SwipeUpScoresIntoTheNetAndDownOrFlatShootsNothing() {
		giocoRigori g = Play();
		// A downward swipe and a flat swipe must both leave startBall false.
		Host.Swipe(540, 1300, 540, 300);
		Host.Swipe(100, 500, 1000, 500);
		Host.Wait(1f);
		Assert.False(g.startBall);
		// Seed 0 scores, raising goalCount and the green label and playing MuoviRete on the net.
		Kick(0, 1.2f);
		Assert.Equal(1, g.goalCount);
		Assert.Equal("1", Text("GreenGUIText"));
		Assert.True(Host.Find("Rete").animation.IsPlaying("MuoviRete"));
		Host.Wait(2f);
		Assert.False(g.startBall);
		// Two seconds later the ball model is back at local zero, ready for the next kick.
		Assert.Equal(Vector3.zero, Host.Find("PallaModel").transform.localPosition);
	}

	[Fact]
	public void SavedKickDivesTheKeeperWhoHoldsTheMiddleColumnAndThrowsTheRestBack() {
		giocoRigori g = Play();
		// Seed 5 is parried: the keeper plays Parata7, and the ball flies back with a z velocity
		// above 100.
		Kick(5, 1f);
		Assert.Equal(1, g.savedCount);
		Assert.Equal("1", Text("RedGUIText"));
		Assert.True(Host.Find("Lloris").animation.IsPlaying("Parata7"));
		Assert.True(Host.Find("PallaModel").rigidbody.velocity.z > 100);
		Host.Wait(3f);
		Assert.False(g.startBall);
		// These references are taken before seed 2's held kick. At 0.7 s Parata8 is frozen at
		// speed 0 with the ball stopped, and 0.5 s later the clip runs again and the ball is
		// thrown down.
		AnimationState parata = Host.Find("Lloris").animation["Parata8"];
		Rigidbody ball = Host.Find("PallaModel").rigidbody;
		Kick(2, 0.7f);
		Assert.Equal(2, g.savedCount);
		Assert.Equal(0f, parata.speed);
		Assert.Equal(Vector3.zero, ball.velocity);
		Host.Wait(0.5f);
		Assert.Equal(1f, parata.speed);
		Assert.True(ball.velocity.y < -50);
	}

	[Fact]
	public void ACardFoundAgainDuringTheWinKeepsTheNewSeries() {
		giocoRigori g = Play();
		// With goalCount at 9, one goal wins the level. After the re-find, a count of 1 shows that
		// the new series started from 0.
		g.goalCount = 9;
		Kick(0, 3f);
		Assert.Equal("You win!", Host.Find("TextMsg").GetComponent<TextMesh>().text);
		Host.Lose();
		Host.Frames(1);
		Host.Track("Lloris");
		Host.Wait(1f);
		Kick(0, 3f);
		Assert.Equal(1, g.goalCount);
	}

	[Fact]
	public void AllKicksWinTheLevelWhichAddsTwoKicksAndFiveSavesEndTheGame() {
		giocoRigori g = Play();
		// Level 1 is won at 10 goals. In level 2, 9 + 1 = 10 does not win, while 11 + 1 = 12 does,
		// which matches two added kicks. A count of 4 saves plus the held kick makes 5 saves and
		// ends the game.
		g.goalCount = 9;
		Kick(0, 3f);
		Assert.Equal("You win!", Host.Find("TextMsg").GetComponent<TextMesh>().text);
		Host.Wait(3f);
		Assert.Equal("Niveau 2", Text("LabelText"));
		Assert.Equal(0, g.goalCount);
		Host.Wait(1f);
		g.goalCount = 9;
		Kick(0);
		Assert.Equal(10, g.goalCount);
		g.goalCount = 11;
		Kick(0, 3f);
		Assert.Equal("You win!", Host.Find("TextMsg").GetComponent<TextMesh>().text);
		Host.Wait(4f);
		g.savedCount = 4;
		Kick(2);
		Assert.True(Host.Find("GameOver").guiTexture.enabled);
		Assert.Equal("Perdu", Text("GameOverText"));
	}
}
