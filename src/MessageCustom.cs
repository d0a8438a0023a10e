/// <summary>
/// A lazily created single holder of the texts shown to the player; its fields are mutable, so a
/// change made through instance is seen by every later reader.
/// </summary>
public class MessageCustom
{
	private static MessageCustom _instance;
	public static MessageCustom instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MessageCustom();
			}
			return _instance;
		}
	}

	public string INTERNET_CONNECTION_FAIL = "No internet connection. Please try again later.";
	public string THANK_YOU_FOR_SHARING_I_ADDED_HEARTS = "Thank you for sharing! Hearts added:";
	public string PURCHASE_FAILED = "The purchase did not go through.";
}
