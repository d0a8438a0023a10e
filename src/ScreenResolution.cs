/*
 * A lazily created single instance that gives Screen.width, the screen's pixel width, as a float.
 */
using UnityEngine;

public class ScreenResolution
{
	private static ScreenResolution _instance;
	public static ScreenResolution instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ScreenResolution();
			}
			return _instance;
		}
	}

	public float screenWidth
	{
		get { return Screen.width; }
	}
}
