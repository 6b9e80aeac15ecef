/*
 * Checks the Collector scene's cards, their pages and the NoScan scene's links by starting scenes
 * through Fresh and Host, then tapping and swiping at pixel positions on the 1080-px-wide screen.
 * Results are read from console output, the strings in GUI.drawn, controller fields and
 * Application.loadedLevelName. Cards are owned beforehand by starting Starter and passing names to
 * NetMath.CollectCard.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class CollectorTests {
	/// <summary>
	/// Swaps Console.Out for a StringWriter while act runs and restores it in finally, so a
	/// throwing act still leaves the console as it was; returns everything printed.
	/// </summary>
	internal static string Printed(Action act) {
		TextWriter o = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { act(); } finally { Console.SetOut(o); }
		return w.ToString();
	}
	static void Collected(params string[] cards) {
		Fresh.Start("Starter");
		foreach(string c in cards) Make.NetMath().CollectCard(c);
	}
	static CollectorControl Control() { return Host.Find("zGameController").GetComponent<CollectorControl>(); }
	/// <summary>
	/// 525 to 555 is 540 ± 15 px, the middle of the 1080-px-wide screen.
	/// </summary>
	static void Centred(string card) { Assert.InRange(Camera.main.WorldToScreenPoint(Host.Find(card).transform.position).x, 525f, 555f); }
	static string Sprite(string card) { return Host.Find(card).GetComponent<SpriteRenderer>().sprite.name; }

	[Fact]
	public void OwnedCentreCardOpensItsPageAfterATurnBackAndTheNextTapClosesIt() {
		Collected("Lloris");
		Host.Start("Collector");
		Host.Frames(2);
		Assert.Equal(0f, Host.Find("NetMath").GetComponent<NetMath>().ppGetFloat("collector_news"));
		Assert.Equal("Lloris", Sprite("0"));
		Assert.Equal("missingCard", Sprite("1"));
		// A tap on the right-hand card turns to card 1, and the left-to-right swipe brings card 0
		// back to the centre.
		Host.Tap(956, 960);
		Host.Wait(2f);
		Host.Swipe(100, 1500, 600, 1500, 1f);
		Host.Wait(2f);
		Assert.Equal(0, Control().cardAlCentro);
		Centred("0");
		// An owned centre card prints Sound click; a missing one prints Sound clickWrong instead.
		Assert.Contains("Sound click\n", Printed(() => Host.Tap(540, 960)));
		Host.Wait(0.5f);
		// The drawn strings are joined so that Contains searches every entry at once for the
		// card's name, number and photo.
		string page = string.Join("\n", GUI.drawn);
		Assert.Contains("Prénom <b>Lloris</b>", page);
		Assert.Contains("NUMERO: <b>1</b>", page);
		Assert.Contains("photoLloris", page);
		// Any next tap, here again at the centre, closes the page, so nothing is drawn and
		// cardScreen is false.
		Host.Tap(540, 960);
		Host.Wait(0.3f);
		Assert.Empty(GUI.drawn);
		Assert.False(Control().cardScreen);
		// No engine error may have been recorded during the whole run.
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void MissingCentreCardSoundsWrongAndOpensNoPage() {
		Fresh.Start("Collector");
		Host.Frames(2);
		// Nothing has been collected after Fresh.Start, so card 0 at the centre counts as missing.
		Assert.Contains("Sound clickWrong", Printed(() => Host.Tap(540, 960)));
		Host.Wait(0.5f);
		Assert.Empty(GUI.drawn);
		Assert.False(Control().GetComponent<GuiCard>().enabled);
	}

	[Fact]
	public void SideCardTapTurnsToItAndASwipeSpinsThenSnaps() {
		Fresh.Start("Collector");
		Host.Frames(2);
		// The tap and its two-second wait both run inside Printed, so the swish is caught whenever
		// it is printed during the turn.
		Assert.Contains("Sound swish", Printed(() => { Host.Tap(956, 960); Host.Wait(2f); }));
		Assert.Equal(1, Control().cardAlCentro);
		Centred("1");
		// 124 mirrors 956 about the centre (540 − 416 and 540 + 416), so this taps the card on the
		// left.
		Host.Tap(124, 960);
		Host.Wait(2f);
		Assert.Equal(0, Control().cardAlCentro);
		// A 600-px right-to-left swipe with no duration given must spin past card 3 and still end
		// with one card snapped to the centre.
		Host.Swipe(600, 960, 0, 960);
		Host.Wait(3f);
		int card = Control().cardAlCentro;
		Assert.True(card > 3);
		// Concatenating with "" turns the index into the card object's name.
		Centred("" + card);
	}

	[Fact]
	public void NoScanIconOpensTheCollectorAndItsBackButtonTheScanScreen() {
		Collected("Lloris", "Pogba");
		Host.Start("NoScan");
		Host.Frames(2);
		// "+2" matches the two cards collected above.
		Assert.Equal("+2", Host.Find("collText").guiText.text);
		Assert.True(Host.Find("glow").activeSelf);
		GUITexture loading = Host.Find("loading").guiTexture;
		Assert.False(loading.enabled);
		// Checked straight after the tap with no wait: the same tap enables the loading texture
		// and loads Collector.
		Host.Tap(864, 230);
		Assert.True(loading.enabled);
		Assert.Equal("Collector", Application.loadedLevelName);
		Host.Start("NoScan");
		Host.Frames(2);
		// In NoScan the top-left tap goes to the Mecanim scene.
		Host.Tap(100, 100);
		Assert.Equal("Mecanim", Application.loadedLevelName);
		Host.Start("Collector");
		Host.Frames(2);
		// In Collector a top tap away from the back button leaves the scene unchanged, and only
		// the top-left tap leaves it.
		Host.Tap(600, 100);
		Assert.Equal("Collector", Application.loadedLevelName);
		Host.Tap(100, 100);
		Assert.Equal("Mecanim", Application.loadedLevelName);
	}
}
