/*
 * Tests NetMath's save layer, built by Make.NetMath, over the empty folder that Fresh.Start sets
 * up. The first test reads values back after Host.Start reopens the same folder. The second test
 * checks which push notification component is attached for the current Application.platform.
 */
using PreviewLabs;
using UnityEngine;
using Xunit;

public class SaveDataTests {
	[Fact]
	public void FirstStartWipesOnceAndProgressSurvivesARestart() {
		Fresh.Start();
		// The value written before the first NetMath is wiped by the first load, so it reads back
		// as 0.
		PlayerPrefs.SetFloat("game_1_record", 900f);
		NetMath net = Make.NetMath();
		Assert.True(net.ppGetBool("first_load"));
		Assert.False(net.ppGetBool("card_17"));
		Assert.Equal(0f, net.ppGetFloat("game_1_record"));

		// CollectCard returns true only for a card not yet held. A Z name and the plain name count
		// as the same card, so after Giroud, ZGiroud is false. collector_news counts the two new
		// cards.
		Assert.True(net.CollectCard("Giroud"));
		Assert.False(net.CollectCard("ZGiroud"));
		Assert.True(net.CollectCard("ZPogba"));
		Assert.False(net.CollectCard("Pogba"));
		Assert.Equal(2f, net.ppGetFloat("collector_news"));
		net.ppSetFloat("game_1_record", 500f);

		// Restarting without Fresh keeps the folder, so cards, the record and oldcoll survive.
		Host.Start();
		net = Make.NetMath();
		Assert.True(net.ppGetBool("card_17"));
		Assert.True(net.ppGetBool("card_14"));
		Assert.False(net.ppGetBool("card_0"));
		Assert.Equal(500f, net.ppGetFloat("game_1_record"));
		Assert.Equal(2f, net.oldcoll);
	}

	[Fact]
	public void NetMathAddsThePushNotificationsOfItsPlatform() {
		Fresh.Start();
		// Switching the platform between the two Make.NetMath calls gives the Android component
		// first and then only the iOS one.
		Application.platform = RuntimePlatform.Android;
		Assert.NotNull(Make.NetMath().GetComponent<PushNotificationsAndroid>());
		Application.platform = RuntimePlatform.IPhonePlayer;
		NetMath net = Make.NetMath();
		Assert.NotNull(net.GetComponent<PushNotificationsIOS>());
		Assert.Null(net.GetComponent<PushNotificationsAndroid>());
	}
}
