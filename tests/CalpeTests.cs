/*
 * Drives the Calpe scene through Host taps and simulated waits, then checks object positions,
 * animator parameters and saved photo files. One test follows the play started by a tap at (540,
 * 1224) until every piece is back home; the other taps (100, 1860) and counts Photo_*.png files in
 * the directory that Fresh.Start returns.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class CalpeTests {
	static Transform T(string name) { return Host.Find(name).transform; }

	[Fact]
	public void ClickPlaysThePassAndShotThenAllIsResetForANewClick() {
		Fresh.Start("Calpe");
		// Read before any tap; these are the home positions that the final assert expects
		// everything to return to.
		Vector3 start = T("Place0").position, end = T("Place1").position, runner = T("Player1").position;
		Host.Tap(540, 1224);
		Host.Wait(2.5f);
		// A loose 5-unit bound around Place1's position as it was read before the tap.
		Assert.True((T("Player0").position - end).magnitude < 5f);
		Assert.True(Host.Find("Ball").GetComponent<Animator>().GetBool("action"));
		Assert.Same(T("Place1"), T("Ball").parent);
		Host.SetState("Ball", "Base Layer.New State", true);
		Host.Wait(0.2f);
		Host.SetState("Ball", "Base Layer.palleggio", false);
		Host.SetState("Player1", "New Layer.tira", false);
		Host.Wait(1f);
		// Vector3 == has a tiny tolerance, so this only asserts that Player1 has moved at all.
		Assert.False(T("Player1").position == runner);
		Host.Wait(3.2f);
		// After 4.2 seconds in all since the states were set, each object must be back on its
		// recorded position, within the same tolerance.
		Assert.True(T("Ball").position == start && T("Player0").position == start && T("Player1").position == runner && T("Place1").position == end);
		Host.Tap(540, 1224);
		// A second tap on the same point must start a new play, so Place0 leaves its reset
		// position.
		Assert.False(T("Place0").position == start);
	}

	[Fact]
	public void ShootTakesAPhotoThenNoneForHalfASecond() {
		string dir = Fresh.Start("Calpe");
		Host.Tap(100, 1860);
		Host.Wait(0.2f);
		// A second tap 0.2 seconds after the first must add no photo.
		Host.Tap(100, 1860);
		Assert.Single(Directory.GetFiles(dir, "Photo_*.png"));
		// 0.7 seconds after the first shot in total, a further tap is accepted again.
		Host.Wait(0.5f);
		Host.Tap(100, 1860);
		Assert.Equal(2, Directory.GetFiles(dir, "Photo_*.png").Length);
	}
}
