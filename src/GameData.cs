/*
 * Keeps the run's score on the instance set in Awake and adds hearts to PlayerData's shared count.
 */
using UnityEngine;

public class GameData : MonoBehaviour {
	public static GameData instance;
	public float score;

	void Awake()
	{
		instance = this;
	}

	public void IncreaseScore(float score)
	{
		this.score += score;
	}

	public void IncreaseHearts(int hearts)
	{
		PlayerData.currentHearts += hearts;
	}
}
