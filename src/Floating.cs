/*
 * Once StartAnim runs, moves the object on straight legs between points on alternating sides of a
 * fixed centre, each leg at a random distance of 40 to 139 and constant speed.
 */
using UnityEngine;

public class Floating : MonoBehaviour {
	public bool isFloat;
	private float range = 100.0f;
	private Vector3 target, from;
	private Vector3 center;
	private float speed = 40.0f;
	private float startTime;
	private float journeyLength;
	private Vector3 preCalculation;
	private bool toLeft = true;
	
	void Awake()
	{
		center = new Vector3(-31, 56, 0);
	}

	// Update is called once per frame
	void Update () {
		if (isFloat)
		{
			if (samePosition(target, transform.localPosition))
			{
				range = Random.Range(40, 140);
				toLeft = !toLeft;
				if (toLeft)
				{
					preCalculation = new Vector3(range * Mathf.Cos(0.65449846f), range * Mathf.Sin(0.65449846f), 0);				
				}
				else 
				{
					preCalculation = new Vector3(range * Mathf.Cos(3.796091f), range * Mathf.Sin(3.796091f), 0);					
				}
				target = center + preCalculation;
				startTime = Time.time;
				journeyLength = Vector3.Distance (transform.localPosition, target);
				from = transform.localPosition;
				
			}
			// Linear in time: a 100-unit leg at speed 40 takes 2.5 s; Lerp clamps at 1 until
			// samePosition starts the next leg.
			float distCovered = (Time.time - startTime) * speed;
			float fracJourney = distCovered / journeyLength;
			transform.localPosition = Vector3.Lerp (from, target, fracJourney);
		}
	}

	public void StartAnim()
	{
		isFloat = true;
		// Equal positions make the next Update pick the first real target.
		target = transform.localPosition;
	}

	private bool samePosition(Vector3 a, Vector3 b)
	{
		Vector3 dis = a - b;
		float min = 2.0f;

		if (Mathf.Abs(dis.x) < min && Mathf.Abs(dis.y) < min)
		{
			return true;
		}
		return false;
	}
}
