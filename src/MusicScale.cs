/*
 * Shows a sprite chosen by colour in Init and, on FadeOut, tweens it transparent with LeanTween
 * and deactivates the object after one second.
 */
using UnityEngine;

public class MusicScale : MonoBehaviour {
	public SpriteRenderer sprite1;
	private float updateDuration = 0.1f;
	private float maxScale = 0.5f;
	private float minScale = 0.3f;
	private float lastChange;
	public ScoreColorPointType color;
	private bool isDead = false;

	public Sprite[] colorSprites;
	
	public void Init(ScoreColorPointType color)
	{
		this.color = color;
		
		// Only Special and Blue pick a sprite; other colours keep the current one.
		switch(color)
		{
			case ScoreColorPointType.Special:
				sprite1.sprite = colorSprites[1];
				break;
			case ScoreColorPointType.Blue:
				sprite1.sprite = colorSprites[0];
				break;
		}
		// Resets opacity left at 0 by a previous FadeOut.
		sprite1.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
	}
	
	void OnEnable()
	{
		isDead = false;
	}

	public void FadeOut()
	{
		isDead = true;
		LeanTween.alpha(sprite1.gameObject, 0, 1.0f).setEase(LeanTweenType.easeOutExpo).setDelay(0.1f);

		Invoke("suicide", 1.0f);
	}

	private void suicide()
	{
		gameObject.SetActive(false);
	}
}
