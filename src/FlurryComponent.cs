/// <summary>
/// Analytics event names for purchases, rewarded ads and friend invites.
/// </summary>
public class FlurryComponent
{
	public const string EVENT_PURCHASE = "Purchase";
	public const string EVENT_WATCH_UNITY_AD = "Watch Unity Ad";
	public const string EVENT_INVITE_FB_FRIENDS = "Invite Facebook Friends";
}
