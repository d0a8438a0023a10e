/*
 * Plays a one-second drift: Init turns the centre to the given angle, enlarges the sprite 1.5
 * times and starts Update moving it toward a point 20 up and -5 to 4 across while fading; suicide
 * then restores rotation, position and scale and hides it.
 */
using UnityEngine;

public class Snake : MonoBehaviour {
	public GameObject centerSprite;
	public GameObject center;
	public SpriteRenderer sprite;
	private float alpha;
	private Vector3 target;
	private bool falling;
	private Vector3 savedScale;
	
	public void Init(float angle)
	{
		centerSprite.SetActive(true);
		alpha = sprite.color.a;
		Invoke("suicide", 1.0f);

		target = sprite.transform.localPosition + new Vector3(Random.Range(-5, 5), 20, 0);
		center.transform.eulerAngles = new Vector3(0, 0, angle);
		savedScale = sprite.transform.localScale;
		sprite.transform.localScale = 1.5f * savedScale;
		falling = true;
	}
	
	void Update()
	{
		if (falling)
		{
			// Using Time.deltaTime as the Lerp fraction covers a share of the remaining gap, so
			// drift and fade slow and never finish.
			sprite.transform.localPosition = Vector3.Lerp(sprite.transform.localPosition, target, Time.deltaTime);
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
			alpha = Mathf.Lerp(alpha, 0, Time.deltaTime);
		}
	}

	void suicide()
	{
		center.transform.eulerAngles = Vector3.zero;
		sprite.transform.localPosition = Vector3.zero;
		centerSprite.SetActive(false);
		sprite.transform.localScale = savedScale;
		falling = false;
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0);
	}
	
	public void SetColor(Color color)
	{
		sprite.color = color;
	}
}
