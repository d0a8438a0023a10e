using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on the example's scene, with an unpaid store and a fresh player.</summary>
public abstract class SceneTest
{
	protected Scene scene;

	protected SceneTest()
	{
		MMS.Reset();
		RoadManager.startDiff = 0;
		PlayerData.currentHearts = 0;
		SceneManager.debugMode = false;
		Engine.qualityLevel = 2;
		Engine.reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		scene = Scene.Build();
		Engine.events.Clear();
	}

	protected void Send(string objectName, string message, object value = null)
	{
		scene.objects[objectName].SendMessage(message, value);
		Engine.Step(1 / 60f);
	}
}
