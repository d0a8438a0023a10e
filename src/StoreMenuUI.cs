/*
 * Drives the store screen: it slides the purchase rows in, shows the heart count and store prices,
 * and starts purchases or a reward video. Start registers this screen's UpdatePrices and MMS_API's
 * success and failure handlers as MMS callbacks. It then greys out or enables the no-ads button
 * from the stored purchase state. BoughtHearts, ShownAds and the invite success callback add
 * hearts through GameData and refresh the label from PlayerData.
 */
using UnityEngine;
using System.Collections;

public class StoreMenuUI : MonoBehaviour
{
	private static StoreMenuUI _instance;
	public static StoreMenuUI instance{
		get{
		  if(_instance ==null){
				_instance = FindObjectOfType<StoreMenuUI>();
			}
			return _instance;
		}
	}
	
	public GameObject buyHearts10;
	public GameObject buyHearts25;
	public GameObject buyHearts100;
	public GameObject noAds;
	public GameObject watch;
	public GameObject invite;
	public GameObject home;
	
	public UILabel priceHearts10;
	public UILabel priceHearts25;
	public UILabel priceHearts100;
	public UILabel priceAds;
 

   
    
	public GameObject restoreBtn;

	public UI2DSprite buyBtn;
	public UILabel buyBtnText;
    
	
	public UILabel	heartNo;
    
    void Start()
    {
		
        // Set before CheckIAP and before any price request, so MMS can hand later price tables to
        // UpdatePrices.
        MMS.callback_update_store_prices = UpdatePrices;
		MMS.callback_purchase_success = MMS_API.instance.OnProductBought;
		MMS.callback_purchase_failure = MMS_API.instance.onProductFailed;
        CheckIAP();
		restoreBtn.SetActive(false);
		
				
		
    }
	
	/// <summary>
	/// Called by name through Invoke from OnPlayAnimation to reveal the 25-heart row after the
	/// shared delay.
	/// </summary>
	void enableGOTOPlayAnimation()
	{
		buyHearts25.SetActive(true);
	}
	
	public void OnPlayAnimation()
	{
		// A null result means no price table is at hand yet; the labels then keep their current
		// text.
		var prices = MMS.requestStorePrices();
		if(prices!=null)
		{
			UpdatePrices(prices);
		}	
		
		float delay = 0.5f;
		 iTween.MoveFrom(noAds,iTween.Hash("position",new Vector3(1036f,noAds.transform.localPosition.y,0),"isLocal",true,"time",1f,"delay",delay));
		 
		 iTween.MoveFrom(buyHearts10,iTween.Hash("position",new Vector3(859f,buyHearts10.transform.localPosition.y,0),"isLocal",true,"time",1f,"delay",delay));
		 
		 // The 25-heart row starts hidden and slides in from the left with no iTween delay, over 1
		 // + 0.5 = 1.5 seconds. Invoke shows it at 0.5 s, so it appears partway through its slide,
		 // just as the other rows begin moving.
		 buyHearts25.SetActive(false );
		 
			 		 
		 Invoke("enableGOTOPlayAnimation",delay);
		 iTween.MoveFrom(buyHearts25,iTween.Hash("position",new Vector3(-1200f,buyHearts25.transform.localPosition.y,0),"isLocal",true,"time",1f+ delay));
		 
		 iTween.MoveFrom(buyHearts100,iTween.Hash("position",new Vector3(859f,buyHearts100.transform.localPosition.y,0),"isLocal",true,"time",1f,"delay",delay));
		 
		 
		 iTween.MoveFrom(watch,iTween.Hash("position",new Vector3(1036f,watch.transform.localPosition.y,0),"isLocal",true,"time",1f,"delay",delay));
		 
		 iTween.MoveFrom(invite,iTween.Hash("position",new Vector3(1036f,invite.transform.localPosition.y,0),"isLocal",true,"time",1f,"delay",delay));
		// Home waits 0.5 + 0.5 = 1 second, so it starts moving after the store rows do.
		iTween.MoveFrom(home,iTween.Hash("position",new Vector3(ScreenResolution.instance.screenWidth,home.transform.localPosition.y,0),"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutQuad, "delay",delay + 0.5f ));
		// Refreshes the heart count each time the screen animates in.
		init();
	}
	
    public void init()
    {
		heartNo.text = PlayerData.currentHearts.ToString();
		
    }
	
	public void CallbackUpdateHeartData()
	{
		heartNo.text = PlayerData.currentHearts.ToString();
	}
    
    /// <summary>
    /// Start calls this once to match the no-ads button to the stored purchase state.
    /// </summary>
    public void CheckIAP()
    {
        if (MMS.hasUserPurchasedAds())
            BoughtAds();
        else
            UnBoughtAds();
       
    } 

    /// <summary>
    /// Every buy handler follows the same pattern. It plays a click sound and checks connectivity.
    /// It then requests the purchase and logs an analytics event, or it shows a connection-failure
    /// notice.
    /// </summary>
    public void BuyNoAds()
    {
        Audio.instance.PlaySound(Audio.instance.click);
        if (InternetChecker.check())
        {
			MMS.purchaseItem(MMS_Config.IAP_ANDROID_NO_ADS);
            FlurryPlugin.getInstance().log(FlurryComponent.EVENT_PURCHASE + " " + MMS_Config.NO_ADS);
        }
        else
        {
            NotificationUI.instance.AddNotification(MessageCustom.instance.INTERNET_CONNECTION_FAIL);
        }
		

    }
    public void BuyHeart10()
    {
		 Audio.instance.PlaySound(Audio.instance.click);
		if (InternetChecker.check())
        {
			FlurryPlugin.getInstance().log(FlurryComponent.EVENT_PURCHASE + " " + MMS_Config.IAP_ANDROID_10_HEARTS);
            MMS.purchaseItem(MMS_Config.IAP_ANDROID_10_HEARTS);
        }
        else
        {
            NotificationUI.instance.AddNotification(MessageCustom.instance.INTERNET_CONNECTION_FAIL);
        }
    }
    public void BuyHeart25()
    {
		Audio.instance.PlaySound(Audio.instance.click);
		if (InternetChecker.check())
        {

            FlurryPlugin.getInstance().log(FlurryComponent.EVENT_PURCHASE + " " + MMS_Config.IAP_ANDROID_25_HEARTS);
            MMS.purchaseItem(MMS_Config.IAP_ANDROID_25_HEARTS);

            
        }
        else
        {
            NotificationUI.instance.AddNotification(MessageCustom.instance.INTERNET_CONNECTION_FAIL);
        }
	    }
    public void BuyHeart100()
    {
		Audio.instance.PlaySound(Audio.instance.click);
		if (InternetChecker.check())
        {
			FlurryPlugin.getInstance().log(FlurryComponent.EVENT_PURCHASE + " " + MMS_Config.IAP_ANDROID_100_HEARTS);
            MMS.purchaseItem(MMS_Config.IAP_ANDROID_100_HEARTS);
        }
        else
        {
            NotificationUI.instance.AddNotification(MessageCustom.instance.INTERNET_CONNECTION_FAIL);
        }
	    }

	 /// <summary>
	 /// Only starts the video through MMS_API; this handler grants no hearts itself.
	 /// </summary>
	 public void WatchFreeVideo()
    {
		Audio.instance.PlaySound(Audio.instance.click);
		if (InternetChecker.check())
        {
			FlurryPlugin.getInstance().log(FlurryComponent.EVENT_WATCH_UNITY_AD);
			MMS_API.instance.showUnityAds();
        }
        else
        {
            NotificationUI.instance.AddNotification(MessageCustom.instance.INTERNET_CONNECTION_FAIL);
        }
		
		
    }

    /// <summary>
    /// Compares each key against the four product ids with Equals and skips unknown keys. Each
    /// value is cast to string, so a non-string value throws InvalidCastException. For example, a
    /// table holding only IAP_ANDROID_25_HEARTS updates only priceHearts25.
    /// </summary>
    public void UpdatePrices(System.Collections.Hashtable prices)
    {
        foreach (DictionaryEntry entry in prices)
        {
            if (entry.Key.Equals(MMS_Config.IAP_ANDROID_10_HEARTS))
            {
                priceHearts10.text = (string)entry.Value;
            }
            else if (entry.Key.Equals(MMS_Config.IAP_ANDROID_25_HEARTS))
            {
                priceHearts25.text = (string)entry.Value;
            }
            else if (entry.Key.Equals(MMS_Config.IAP_ANDROID_100_HEARTS))
            {
                priceHearts100.text = (string)entry.Value;
            }
            else if (entry.Key.Equals(MMS_Config.IAP_ANDROID_NO_ADS))
            {
                priceAds.text = (string)entry.Value;
            }


        }
    }



    /// <summary>
    /// An empty string keeps that label's current text. Arguments must not be null, because Equals
    /// is called on each one.
    /// </summary>
    public void UpdatePrice(string pAds, string pHearts10, string pHearts25, string pHearts100)
    {
        if(!pAds.Equals(string.Empty))
            priceAds.text = pAds;
        if (!pHearts10.Equals(string.Empty))
            priceHearts10.text = pHearts10;
        if (!pHearts25.Equals(string.Empty))
            priceHearts25.text = pHearts25;
        if (!pHearts100.Equals(string.Empty))
            priceHearts100.text = pHearts100;
    }

	/// <summary>
	/// The click sound plays after either branch, unlike the buy handlers, which play it first.
	/// </summary>
	public void InviteFriends()
    {
		
        if (InternetChecker.check())
        {
			FlurryPlugin.getInstance().log(FlurryComponent.EVENT_INVITE_FB_FRIENDS);
            MMS.inviteFacebookFriends(instance.facebookInvitesSucceeded, instance.facebookInvitesFailed);
			
			
        }
        else
        {
            NotificationUI.instance.AddNotification(MessageCustom.instance.INTERNET_CONNECTION_FAIL);
        }

		Audio.instance.PlaySound(Audio.instance.click);
	}

	public void facebookInvitesFailed( string message )
	{
	}

	/// <summary>
	/// A count of zero or less changes nothing and shows no notice. Otherwise the hearts are added,
	/// and the thank-you text gets the count appended after a space, for example "... 5" for five
	/// hearts.
	/// </summary>
	public void facebookInvitesSucceeded( int hearts )
	{
        if (hearts > 0)
        {
			GameData.instance.IncreaseHearts(hearts);
            NotificationUI.instance.AddNotification(MessageCustom.instance.THANK_YOU_FOR_SHARING_I_ADDED_HEARTS + " " + hearts);
			heartNo.text = PlayerData.currentHearts.ToString();
        }
	}

    

    /// <summary>
    /// Disabling the BoxCollider stops the button taking clicks, so no-ads can't be bought again
    /// from this screen; UnBoughtAds turns the collider back on.
    /// </summary>
    public void BoughtAds()
    {
        buyBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
        buyBtn.color = Color.gray;
        buyBtnText.text ="Purchased";
    }

    public void UnBoughtAds()
    {
        buyBtn.gameObject.GetComponent<BoxCollider>().enabled = true;
        buyBtn.color = Color.white;
        buyBtnText.text = "Unlock";
    }

    public void BoughtHearts(int hearts)
    {
		GameData.instance.IncreaseHearts(hearts);
		heartNo.text = PlayerData.currentHearts.ToString();
    }

    /// <summary>
    /// Grants one heart per call.
    /// </summary>
    public void ShownAds()
    {
		
		GameData.instance.IncreaseHearts(1);
		heartNo.text = PlayerData.currentHearts.ToString();
    }
    
    
}
