/// <summary>
/// Store product ids that MMS_API matches on a successful purchase, plus a no-ads text.
/// </summary>
public class MMS_Config
{
	public const string IAP_ANDROID_NO_ADS = "no_ads";
	public const string IAP_ANDROID_10_HEARTS = "hearts_10";
	public const string IAP_ANDROID_25_HEARTS = "hearts_25";
	public const string IAP_ANDROID_100_HEARTS = "hearts_100";
	public const string NO_ADS = "No Ads";
}
