/*
 * Plays the rhythm game by reading SetLevel.arrayOkPressed, where a true entry marks the lane
 * whose ball can be hit now. Play starts from an empty save folder, tracks a card, taps twice at
 * screen centre and returns the SetLevel on zGameControl. TapLanes then hits whichever lane is due
 * on each pass, so the level plays out without any misses.
 */
using UnityEngine;
using Xunit;

public class GuitarTests {
	static SetLevel Play() {
		Fresh.Start("AR_GiocoGuitar");
		Host.Frames(2);
		Host.Track("Pogba");
		Host.Wait(0.5f);
		Host.Tap(540, 960);
		Host.Tap(540, 960);
		return GameObject.Find("zGameControl").GetComponent<SetLevel>();
	}
	static string Text(string name) { return GameObject.Find(name).guiText.text; }
	// Taps each lane while its ball is due, until done.
	static void TapLanes(SetLevel s, System.Func<bool> done) {
		// The 600-pass cap stops the loop even if done never becomes true. Lane n is tapped at x =
		// 108 + 216n, y = 200; for example, lane 2 gives 540. IndexOf picks only the first due
		// lane on each pass, and a frame passes only when no lane is due.
		for(int f = 0; f < 600 && !done(); f++) {
			int lane = System.Array.IndexOf(s.arrayOkPressed, true);
			if(lane >= 0) Host.Tap(108 + 216 * lane, 200);
			else Host.Frames(1);
		}
	}

	[Fact]
	public void RightTapsClearALevelAndTheNextIsFasterWithTwoMoreBalls() {
		SetLevel s = Play();
		Assert.Equal("Niveau 1", Text("LabelText"));
		float speed = s.currentGrigliaSpeed;
		// level stays 0 until the first level is cleared.
		TapLanes(s, () => s.level != 0);
		Assert.Equal("10", Text("GreenGUIText"));
		Assert.Equal("0", Text("RedGUIText"));
		Host.Wait(3.5f);
		Assert.Equal("Niveau 2", Text("LabelText"));
		// 12 balls is two more than the 10 hit in the first level.
		Assert.Equal(12, s.totPalleggi);
		Assert.True(s.currentGrigliaSpeed > speed);
	}

	[Fact]
	public void ACardFoundAgainJugglesInOneLoopAndDropsTheOldCelebration() {
		SetLevel s = Play();
		Host.Wait(3f);
		ParticleEmitter aduken = Host.Find("Aduken0").GetComponent<ParticleEmitter>();
		// Printed gathers the output while the card is lost, found again and played until the
		// Aduken0 emitter turns on. Split returns one more part than there are matches, so Length
		// - 1 counts the kickSound entries, and 11 means a single juggling loop.
		string sounds = CollectorTests.Printed(() => { Host.Lose(); Host.Frames(1); Host.Track("Pogba"); TapLanes(s, () => aduken.emit); });
		Assert.Equal(11, sounds.Split("kickSound").Length - 1);
		// The second loss comes during the celebration, and after 5 s level must still be 0.
		Host.Lose();
		Host.Frames(1);
		Host.Track("Pogba");
		Host.Wait(5f);
		Assert.Equal(0, s.level);
	}

	[Fact]
	public void ATapOnAnEmptyLaneAndPassingBallsAreMissesThatEndTheGame() {
		SetLevel s = Play();
		Host.Wait(1.2f);
		// x = 540 is the centre of lane 2, tapped while no ball is due there, which is why the
		// SpriteButtons/2 Miss effect is checked.
		Host.Tap(540, 200);
		Assert.Equal("1", Text("RedGUIText"));
		Assert.True(GameObject.Find("SpriteButtons/2/Miss").particleSystem.isPlaying);
		Host.Wait(4f);
		Assert.Equal("Perdu", Text("GameOverText"));
		Assert.True(GameObject.Find("GameOver").guiTexture.enabled);
		Assert.Null(GameObject.Find("Pallone"));
		// The empty-lane tap counts as one of these four misses.
		Assert.Equal(4, s.miss);
	}

	[Fact]
	public void LobbedBallRisesAndLandsOnItsTarget() {
		Fresh.Start("AR_GiocoGuitar");
		Host.Frames(2);
		lobBallGuitar lob = GameObject.Find("Pallone").GetComponent<lobBallGuitar>();
		// With a lobTime of 1 s and a lobHeight of 50, at the half-way point the core's local
		// height must be between 45 and 50. After 1.1 s the ball sits exactly on the target, the
		// core is back at zero and no iTween is left on it.
		lob.targetPosition = new Vector3(10, 3, 1.4f);
		lob.lobTime = 1f;
		lob.lobHeight = 50f;
		lob.MoveBall();
		Host.Wait(0.5f);
		Assert.InRange(lob.core.transform.localPosition.y, 45f, 50f);
		Host.Wait(0.6f);
		Assert.True(lob.transform.position == new Vector3(10, 3, 1.4f));
		Assert.True(lob.core.transform.localPosition == Vector3.zero);
		Assert.Null(lob.core.GetComponent<iTween>());
		// A reset during the rise also stops the delayed fall.
		lob.MoveBall();
		Host.Wait(0.2f);
		lob.ResetBall();
		Host.Frames(1);
		Assert.Empty(lob.core.GetComponents<iTween>());
	}
}
