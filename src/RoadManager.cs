using UnityEngine;

/// <summary>
/// Runs the road: a run starts when the road starts, places the snake at the input's offset each
/// frame and answers the snake's contacts.
/// </summary>
public class RoadManager : MonoBehaviour {
	public static RoadManager instance;
	public static bool running;
	// Start difficulty chosen in the cheat menu, counted from 0.
	public static int startDiff;
	public static int maxDifficultyInTestMode = 9;

	public SnakeDrawer snakeDrawer;
	public InputHandler inputHandler;
	public SpriteRenderer road;
	public Color[] roadColors;
	public GameObject flyScorePrefab;
	public Transform scoreTarget;
	public float pointScore = 1.0f;
	public int level;
	public bool passed;
	private float blinkEnd;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		level = startDiff + 1;
		road.color = roadColors[level % roadColors.Length];
		running = true;
		inputHandler.reset();
	}

	void Update()
	{
		if (running)
		{
			float sine;
			float offset = inputHandler.handleInput(out sine);
			Vector3 pos = snakeDrawer.transform.localPosition;
			snakeDrawer.transform.localPosition = new Vector3(offset + sine, pos.y, pos.z);
			// Blinking shows the road every other 0.1 s.
			road.enabled = Time.time >= blinkEnd || (int)((blinkEnd - Time.time) * 10) % 2 == 1;
		}
	}

	public void blinkingRoad()
	{
		blinkEnd = Time.time + 0.5f;
	}

	public void upgradeRoadColor()
	{
		level++;
		road.color = roadColors[level % roadColors.Length];
	}

	public void collision()
	{
		running = false;
		GameLogic.instance.collision();
	}

	public void scoreUp(GameObject point)
	{
		MusicScale scale = point.GetComponent<MusicScale>();
		Effects.instance.playScoreEffect(point.transform.position, scale.color);
		Transform fly = PathologicalGames.PoolManager.Pools["FlyScore"].Spawn(flyScorePrefab.transform, point.transform.position, Quaternion.identity);
		fly.GetComponent<FlyEffect>().SetupAnimation(point.transform.position, scoreTarget.position, pointScore);
		scale.FadeOut();
	}

	public void heartUp(GameObject heart)
	{
		heart.GetComponent<HeartEffects>().playEffect();
		GameData.instance.IncreaseHearts(1);
	}
}
