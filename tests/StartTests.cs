/*
 * The Starter scene must restore timeScale to 1 within two frames and switch to Mecanim after a
 * 0.1 s wait.
 */
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void FirstSceneResetsTimeScaleAndLoadsMecanimAfterATenthOfASecond() {
		Fresh.Start();
		Time.timeScale = 0.5f;
		Host.Frames(2);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Starter", Application.loadedLevelName);
		Host.Wait(0.1f);
		Assert.Equal("Mecanim", Application.loadedLevelName);
	}
}
