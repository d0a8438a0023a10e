/*
 * Maps a bought product id to the store menu's heart or no-ads grant and ignores unknown ids. A
 * failed purchase shows a notice, and the rewarded video is shown with the store menu's ShownAds
 * as its callback.
 */
using UnityEngine;

/// <summary>
/// Answers the store's purchase callbacks and shows the rewarded video.
/// </summary>
public class MMS_API : MonoBehaviour
{
	public static MMS_API instance;

	void Awake()
	{
		instance = this;
	}

	public void OnProductBought(string productId)
	{
		switch (productId)
		{
			case MMS_Config.IAP_ANDROID_10_HEARTS:
				StoreMenuUI.instance.BoughtHearts(10);
				break;
			case MMS_Config.IAP_ANDROID_25_HEARTS:
				StoreMenuUI.instance.BoughtHearts(25);
				break;
			case MMS_Config.IAP_ANDROID_100_HEARTS:
				StoreMenuUI.instance.BoughtHearts(100);
				break;
			case MMS_Config.IAP_ANDROID_NO_ADS:
				StoreMenuUI.instance.BoughtAds();
				break;
		}
	}

	public void onProductFailed(string productId)
	{
		NotificationUI.instance.AddNotification(MessageCustom.instance.PURCHASE_FAILED);
	}

	public void showUnityAds()
	{
		MMS.showRewardedVideo(StoreMenuUI.instance.ShownAds);
	}
}
