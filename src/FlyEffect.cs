/*
 * Flies a pooled sprite toward a target while fading it, then despawns it into FlyScore and adds
 * its score to GameData. SetupAnimation must run on each spawn.
 */
using UnityEngine;

public class FlyEffect : MonoBehaviour {
	private Vector3 target, from;
	private float speed = 1.5f;
	private SpriteRenderer sprite;
	private float score;
	private float startTime;
	private float journeyLength;
	private float alpha = 1.0f;
	
	// Use this for initialization
	void Start () {
		sprite = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if (samePosition(target, transform.position))
		{
			PathologicalGames.PoolManager.Pools["FlyScore"].Despawn(transform);
			GameData.instance.IncreaseScore(score);
			// Zeroed so one flight cannot add its score twice.
			score = 0;
		}
		float distCovered = (Time.time - startTime) * speed;
		float fracJourney = distCovered / journeyLength;
		transform.position = Vector3.Lerp (from, target, fracJourney);
		// Fixed step per frame, so the fade is frame-rate bound: fully clear after 50 frames.
		alpha -= 0.02f;
		sprite.color  = new Color(1, 1, 1, alpha);
	}

	public void SetupAnimation(Vector3 fromP, Vector3 toP, float pointScore)
	{
		alpha = 1.0f;
		from = fromP;
		target = toP;
		startTime = Time.time;
		journeyLength = Vector3.Distance (transform.position, target);
		score = pointScore;
	}

	private bool samePosition(Vector3 a, Vector3 b)
	{
		Vector3 dis = a - b;
		float min = 0.01f;

		if (Mathf.Abs(dis.x) < min && Mathf.Abs(dis.y) < min)
		{
			return true;
		}
		return false;
	}
}
