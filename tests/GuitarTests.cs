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

	[Fact]
	public void RightTapsClearALevelAndTheNextIsFasterWithTwoMoreBalls() {
		SetLevel s = Play();
		Assert.Equal("Niveau 1", Text("LabelText"));
		float speed = s.currentGrigliaSpeed;
		for(int f = 0; f < 600 && s.level == 0; f++) {
			int lane = System.Array.IndexOf(s.arrayOkPressed, true);
			if(lane >= 0) Host.Tap(108 + 216 * lane, 200);
			else Host.Frames(1);
		}
		Assert.Equal("10", Text("GreenGUIText"));
		Assert.Equal("0", Text("RedGUIText"));
		Host.Wait(3.5f);
		Assert.Equal("Niveau 2", Text("LabelText"));
		Assert.Equal(12, s.totPalleggi);
		Assert.True(s.currentGrigliaSpeed > speed);
	}

	[Fact]
	public void ATapOnAnEmptyLaneAndPassingBallsAreMissesThatEndTheGame() {
		SetLevel s = Play();
		Host.Wait(1.2f);
		Host.Tap(540, 200);
		Assert.Equal("1", Text("RedGUIText"));
		Assert.True(GameObject.Find("SpriteButtons/2/Miss").particleSystem.isPlaying);
		Host.Wait(4f);
		Assert.Equal("Perdu", Text("GameOverText"));
		Assert.True(GameObject.Find("GameOver").guiTexture.enabled);
		Assert.Null(GameObject.Find("Pallone"));
		Assert.Equal(4, s.miss);
	}

	[Fact]
	public void LobbedBallRisesAndLandsOnItsTarget() {
		Fresh.Start("AR_GiocoGuitar");
		Host.Frames(2);
		lobBallGuitar lob = GameObject.Find("Pallone").GetComponent<lobBallGuitar>();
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
	}
}
