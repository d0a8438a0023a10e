using UnityEngine;

/// <summary>
/// Shows a text to the player.
/// </summary>
public class NotificationUI : MonoBehaviour
{
	public static NotificationUI instance;
	public UILabel label;

	void Awake()
	{
		instance = this;
	}

	public void AddNotification(string text)
	{
		label.text = text;
	}
}
