// Stand-in for the Flurry analytics plug-in: each logged event is reported to Engine.events.
using UnityEngine;

public class FlurryPlugin
{
	static readonly FlurryPlugin instance = new FlurryPlugin();

	public static FlurryPlugin getInstance()
	{
		return instance;
	}

	public void log(string eventName)
	{
		Engine.Log("Flurry " + eventName);
	}
}
