/*
 * Swaps the heart sprite for its effect object for one second, then restores both and deactivates
 * this object.
 */
using UnityEngine;

public class HeartEffects : MonoBehaviour {
	public GameObject heartEffects;
	public SpriteRenderer heartRender;
	
	public void playEffect()
	{
		heartRender.enabled = false;
		heartEffects.SetActive(true);
		Invoke("deactivate", 1.0f);
	}
	
	private void deactivate()
	{
		heartEffects.SetActive(false);
		heartRender.enabled = true;
		gameObject.SetActive(false);
	}
}
