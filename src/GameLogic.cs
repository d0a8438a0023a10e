/*
 * Singleton whose collision handler only prints a game-over message.
 */
using UnityEngine;

public class GameLogic : MonoBehaviour {
	public static GameLogic instance;
	
	// Use this for initialization
	void Start () {
		instance = this;
	}

	public void collision()
	{
		print("game over");
	}
}
