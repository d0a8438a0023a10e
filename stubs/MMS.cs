// Stand-in for the maker's mobile services (store billing, rewarded video, friend invites): it
// answers as a store where nothing is paid. Only a test's own call sets the answers otherwise.
using System;
using System.Collections;
using UnityEngine;

public static class MMS
{
	public static Action<Hashtable> callback_update_store_prices;
	public static Action<string> callback_purchase_success;
	public static Action<string> callback_purchase_failure;

	/// <summary>The answers; as shipped: purchases fail, no-ads is not bought, no video is watched, no invite succeeds, no prices are known.</summary>
	public static bool purchasesSucceed, adsPurchased, videoWatched, invitesSucceed;
	public static int inviteHearts;
	public static Hashtable knownPrices;

	/// <summary>Sets every answer back to unpaid.</summary>
	public static void Reset()
	{
		purchasesSucceed = videoWatched = invitesSucceed = adsPurchased = false;
		inviteHearts = 0;
		knownPrices = null;
	}

	public static Hashtable requestStorePrices()
	{
		Engine.Log("MMS requestStorePrices");
		return knownPrices;
	}

	public static bool hasUserPurchasedAds()
	{
		return adsPurchased;
	}

	public static void purchaseItem(string productId)
	{
		Engine.Log("MMS purchaseItem " + productId);
		if (purchasesSucceed)
		{
			callback_purchase_success(productId);
		}
		else
		{
			callback_purchase_failure(productId);
		}
	}

	public static void showRewardedVideo(Action onWatched)
	{
		Engine.Log("MMS showRewardedVideo");
		if (videoWatched)
		{
			onWatched();
		}
	}

	public static void inviteFacebookFriends(Action<int> onSucceeded, Action<string> onFailed)
	{
		Engine.Log("MMS inviteFacebookFriends");
		if (invitesSucceed)
		{
			onSucceeded(inviteHearts);
		}
		else
		{
			onFailed("no friends invited");
		}
	}
}
