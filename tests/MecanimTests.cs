/*
 * Exercises the card viewer scene Mecanim. Shown reads whether a guiTexture prompt such as SCAN,
 * SCANTouch or SCANplay is enabled, and NetMath holds the saved collection state that the tests
 * read back.
 */
using UnityEngine;
using Xunit;

public class MecanimTests {
	static bool Shown(string name) { return Host.Find(name).guiTexture.enabled; }

	[Fact]
	public void FoundCardStepsItsMovesOnTouchThenPlayOpensItsGame() {
		Fresh.Start("Mecanim");
		Host.Frames(2);
		Assert.True(Shown("SCAN"));
		Host.Track("Giroud");
		Host.Wait(1f);
		Assert.True(Shown("SCANTouch"));
		Assert.False(Shown("SCANplay"));
		// oldcoll is 1 after the first card is found in an empty save.
		Assert.Equal(1f, Host.Find("NetMath").GetComponent<NetMath>().oldcoll);

		AnimaTronic player = Host.Find("Giroud").GetComponent<AnimaTronic>();
		// Each tap advances animaIndex, which wraps from 3 back to 1; the fourth tap checks that
		// wrap.
		int[] steps = { 1, 2, 3, 1 };
		foreach(int step in steps) {
			Host.Tap(540, 960);
			Host.Wait(0.6f);
			Assert.Equal(step, player.animaIndex);
		}
		Assert.False(Shown("SCANTouch"));
		Host.Wait(2f);
		Assert.True(Shown("SCANplay"));
		// A tap at (970, 330), made once SCANplay is shown, must load AR_GiocoParate within one
		// frame.
		Host.Tap(970, 330);
		Host.Frames(1);
		Assert.Equal("AR_GiocoParate", Application.loadedLevelName);
	}

	[Fact]
	public void VideoCardShowsTheVideoAndIsCollected() {
		Fresh.Start("Mecanim");
		Host.Frames(2);
		Host.Track("ZPogba");
		Host.Wait(0.5f);
		Assert.True(Host.Find("Video").renderer.enabled);
		Assert.True(Host.Find("PlayButton").activeSelf);
		Assert.True(Host.Find("NoConnection").activeSelf);
		// Finding ZPogba sets card_14, the same key SaveDataTests reads after a restart.
		Assert.True(Host.Find("NetMath").GetComponent<NetMath>().ppGetBool("card_14"));
		Host.Lose();
		Host.Frames(1);
		Assert.False(Host.Find("Video").renderer.enabled);
		Assert.False(Host.Find("PlayButton").activeSelf);
		Assert.True(Shown("SCAN"));
	}

	[Fact]
	public void CardFoundASecondTimeIsNotCollectedAgain() {
		Fresh.Start("Mecanim");
		Host.Frames(2);
		Host.Track("Lloris");
		Host.Wait(1f);
		Host.Tap(540, 960);
		Host.Wait(3f);
		Assert.True(Shown("SCANplay"));
		Host.Lose();
		Host.Frames(1);
		Assert.True(Shown("SCAN"));
		Assert.False(Shown("SCANplay"));
		Host.Track("Lloris");
		Host.Wait(1f);
		// collector_news stays at 1 after the second find, so a repeat find is not counted again.
		Assert.Equal(1f, Host.Find("NetMath").GetComponent<NetMath>().ppGetFloat("collector_news"));
	}
}
