/*
 * Reports true unless the device has no network reachability.
 */
using UnityEngine;

public class InternetChecker
{
	public static bool check()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
