/*
 * Tests the heart store by sending click and callback messages to scene objects and checking
 * hearts, labels, notices and the recorded engine events. Send delivers a message to a named
 * object, then advances the engine one sixtieth of a second. The base constructor gives each test
 * zero hearts, a reachable network, unpaid purchases and an empty event list, so each test begins
 * from the same state and flips only the flags it needs.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
	/// <summary>
	/// Failure and thank-you messages are read from the scene's notice label.
	/// </summary>
	string Notice
	{
		get { return scene.notice.text; }
	}

	[Fact]
	public void OpeningTheStoreShowsTheHeartsAndKnownPricesAndSlidesTheButtonsIn()
	{
		// Hearts and one known price are set before the store opens, so the labels show them on
		// the first step.
		PlayerData.currentHearts = 7;
		MMS.knownPrices = new Hashtable { { MMS_Config.IAP_ANDROID_10_HEARTS, "$0.99" } };
		Send("Store", "OnPlayAnimation");
		Assert.Equal("7", scene.store.heartNo.text);
		Assert.Equal("$0.99", scene.store.priceHearts10.text);
		// After one step the 10-heart button is still off to the right at 859. The 25-heart button
		// stays inactive until about 0.5 seconds, and home is at 1080 by then. This shows the
		// buttons slide in at staggered times.
		Assert.Equal(859, scene.store.buyHearts10.transform.localPosition.x);
		Assert.False(scene.store.buyHearts25.activeInHierarchy);
		Scene.Wait(0.5f);
		Assert.True(scene.store.buyHearts25.activeInHierarchy);
		Assert.Equal(1080, scene.store.home.transform.localPosition.x);
		Scene.Wait(1.6f);
		foreach (GameObject button in new[] { scene.store.noAds, scene.store.buyHearts10, scene.store.buyHearts25, scene.store.buyHearts100, scene.store.watch, scene.store.invite, scene.store.home })
		{
			Assert.Equal(0, button.transform.localPosition.x);
		}
	}

	[Fact]
	public void TheNoAdsButtonShowsWhetherNoAdsIsBought()
	{
		Assert.Equal("Unlock", scene.store.buyBtnText.text);
		Assert.True(scene.store.noAds.GetComponent<BoxCollider>().enabled);
		MMS.adsPurchased = true;
		// The scene is rebuilt so the store starts with the no-ads flag already set.
		scene = Scene.Build();
		Assert.Equal("Purchased", scene.store.buyBtnText.text);
		Assert.False(scene.store.noAds.GetComponent<BoxCollider>().enabled);
		Assert.Equal(Color.gray, scene.store.buyBtn.color);
	}

	[Theory]
	[InlineData("BuyNoAds", "Flurry Purchase No Ads", "MMS purchaseItem no_ads")]
	[InlineData("BuyHeart10", "Flurry Purchase hearts_10", "MMS purchaseItem hearts_10")]
	[InlineData("BuyHeart25", "Flurry Purchase hearts_25", "MMS purchaseItem hearts_25")]
	[InlineData("BuyHeart100", "Flurry Purchase hearts_100", "MMS purchaseItem hearts_100")]
	[InlineData("WatchFreeVideo", "Flurry Watch Unity Ad", "MMS showRewardedVideo")]
	[InlineData("InviteFriends", "Flurry Invite Facebook Friends", "MMS inviteFacebookFriends")]
	public void EachButtonClicksLogsAndGoesToTheStoreOnlineAndShowsTheConnectionNoticeOffline(string message, string analytics, string store)
	{
		// The network starts reachable, so a click plays a sound, logs analytics and calls the
		// store.
		Send("Store", message);
		Assert.Contains("sound click", Engine.events);
		Assert.Contains(analytics, Engine.events);
		Assert.Contains(store, Engine.events);
		// Events are cleared so the offline check sees only the second click's events.
		Engine.events.Clear();
		// Offline, only the click sound is recorded and the connection-failure notice appears.
		Engine.reachability = NetworkReachability.NotReachable;
		Send("Store", message);
		Assert.Equal(new[] { "sound click" }, Engine.events);
		Assert.Equal(MessageCustom.instance.INTERNET_CONNECTION_FAIL, Notice);
	}

	[Theory]
	[InlineData("BuyHeart10", 10)]
	[InlineData("BuyHeart25", 25)]
	[InlineData("BuyHeart100", 100)]
	public void APaidPurchaseCreditsItsHearts(string message, int hearts)
	{
		// Hearts start at 0, so after a paid purchase the total equals the pack size, for example
		// 25.
		MMS.purchasesSucceed = true;
		Send("Store", message);
		Assert.Equal(hearts, PlayerData.currentHearts);
		Assert.Equal(hearts.ToString(), scene.store.heartNo.text);
	}

	[Fact]
	public void AnUnpaidPurchaseTellsThePlayerAndAPaidNoAdsMarksItBought()
	{
		// Purchases are unpaid by default, so hearts stay at 0 and the failure notice shows.
		Send("Store", "BuyHeart10");
		Assert.Equal(0, PlayerData.currentHearts);
		Assert.Equal(MessageCustom.instance.PURCHASE_FAILED, Notice);
		Send("Store", "BuyNoAds");
		Assert.Equal("Unlock", scene.store.buyBtnText.text);
		MMS.purchasesSucceed = true;
		Send("Store", "BuyNoAds");
		Assert.Equal("Purchased", scene.store.buyBtnText.text);
	}

	[Fact]
	public void AWatchedVideoGivesOneHeart()
	{
		// Until videoWatched is set, watching gives no heart.
		Send("Store", "WatchFreeVideo");
		Assert.Equal(0, PlayerData.currentHearts);
		MMS.videoWatched = true;
		Send("Store", "WatchFreeVideo");
		Assert.Equal(1, PlayerData.currentHearts);
		Assert.Equal("1", scene.store.heartNo.text);
	}

	[Fact]
	public void AnInviteThatSucceedsAddsItsHeartsAndThanksAndOneWithNoHeartsChangesNothing()
	{
		MMS.invitesSucceed = true;
		// This first invite succeeds but adds no hearts, and the notice stays empty.
		Send("Store", "InviteFriends");
		Assert.Equal(0, PlayerData.currentHearts);
		Assert.Equal("", Notice);
		MMS.inviteHearts = 5;
		Send("Store", "InviteFriends");
		Assert.Equal(5, PlayerData.currentHearts);
		Assert.Equal("5", scene.store.heartNo.text);
		// The notice is the thank-you text, a space and the count, for example " 5".
		Assert.Equal(MessageCustom.instance.THANK_YOU_FOR_SHARING_I_ADDED_HEARTS + " 5", Notice);
	}

	[Fact]
	public void PriceUpdatesFillTheLabelsByProductIdOrAsFourStringsWhereAnEmptyOneLeavesItsLabel()
	{
		// Prices arrive keyed by product ID, with an unrelated "other" key alongside.
		MMS.callback_update_store_prices(new Hashtable { { MMS_Config.IAP_ANDROID_NO_ADS, "$1" }, { MMS_Config.IAP_ANDROID_25_HEARTS, "$2" }, { "other", "$9" } });
		Assert.Equal("$1", scene.store.priceAds.text);
		Assert.Equal("$2", scene.store.priceHearts25.text);
		// The four strings go, in order, to no ads, 10, 25 and 100 hearts. Empty ones leave their
		// labels, so $1 and $2 remain.
		scene.store.UpdatePrice("", "$3", "", "$4");
		Assert.Equal("$1", scene.store.priceAds.text);
		Assert.Equal("$3", scene.store.priceHearts10.text);
		Assert.Equal("$2", scene.store.priceHearts25.text);
		Assert.Equal("$4", scene.store.priceHearts100.text);
	}
}
