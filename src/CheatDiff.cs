/*
 * Test-menu buttons that step the shared starting difficulty between 0 and the test-mode maximum
 * and flip the global debug flag, showing both on labels.
 */
using UnityEngine;

public class CheatDiff : MonoBehaviour 
{
	public UILabel startDiff;
	public UILabel debugMode;
	
	void Start()
	{
		// Shown one-based, so a stored difficulty of 0 reads as 1.
		startDiff.text = (RoadManager.startDiff+1)+"";
		debugMode.text = SceneManager.debugMode?"ON":"OFF";
	}
	
	public void increaseDiff()
	{
		RoadManager.startDiff ++;
		RoadManager.startDiff = Mathf.Clamp(RoadManager.startDiff,0,RoadManager.maxDifficultyInTestMode);
		startDiff.text = (RoadManager.startDiff+1)+"";
	}
	
	public void decreaseDiff()
	{
		RoadManager.startDiff --;
		RoadManager.startDiff = Mathf.Clamp(RoadManager.startDiff,0,RoadManager.maxDifficultyInTestMode);
		startDiff.text = (RoadManager.startDiff+1)+"";
	}
	
	public void toggleDebugMode()
	{
		SceneManager.debugMode = !SceneManager.debugMode;
		debugMode.text = SceneManager.debugMode?"ON":"OFF";
	}
}
