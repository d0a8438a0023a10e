/*
 * Flashes a UI2DSprite's grey level when pressed: it eases from the starting red value to
 * animateColor, back again, then stops. OnPress only raises a flag that Update turns into the
 * animation, and re-enabling after a disable resets the sprite.
 */
using UnityEngine;

[RequireComponent(typeof(UI2DSprite))]
public class ButtonHoverBehaviour : MonoBehaviour
{
	private UI2DSprite imageSprite;
	private bool isHovering, isAnimating;
	private float targetColorValue, originalColorValue;
	private bool wasDisabled;
	
	[Tooltip("The speed of flashing animation")]
	public float speed = 10.0f;
	
	[Tooltip("The alpha value of transition")]
	public float animateColor = 0.7f;
	
	/// <summary>
	/// Snap distance; an exponential lerp alone would never land exactly on the target.
	/// </summary>
	private float fineTuningLastStep = 0.01f;
	
	private void Start()
	{
		imageSprite = GetComponent<UI2DSprite>();
		originalColorValue = imageSprite.color.r;
		targetColorValue = animateColor;
	}

	private void Update()
	{
		if (isHovering)
		{
			isAnimating = true;
			isHovering = false;
		}
		
		if (isAnimating)
		{
			float currentColor = imageSprite.color.r;
			currentColor = Mathf.Lerp(currentColor, targetColorValue, Time.deltaTime * speed);

			// First arrival swaps the target back to the original value; second arrival ends the
			// animation.
			if (Mathf.Abs(currentColor - targetColorValue) < fineTuningLastStep)
			{
				imageSprite.color = new Color(targetColorValue, targetColorValue, targetColorValue);
				if (targetColorValue == originalColorValue)
				{
					isAnimating = false;					
				}
				else
				{
					targetColorValue = originalColorValue;					
				}
			}
			else
			{
				imageSprite.color = new Color(currentColor, currentColor, currentColor);
			}
		}
	}
	
	private void initState()
	{
		if (imageSprite != null)
		{
			imageSprite.color = new Color(originalColorValue, originalColorValue, originalColorValue);				
		}
		targetColorValue = animateColor;
	}

	private void resetState()
	{
		initState();
		isHovering = false;
		isAnimating = false;
	}
	
	private void tryAnimate()
	{
		// Presses during a running flash are ignored, so fast taps do not restart it.
		if (!isAnimating)
		{
			isHovering = true;
			initState();
		}
	}
	
	private void OnEnable()
	{
		if (wasDisabled)
		{
			resetState();
			wasDisabled = false;
		}
	}
	
	private void OnDisable()
	{
		wasDisabled = true;
	}

	void OnPress(bool pressed)
	{
		if (pressed)
		{
			tryAnimate();
		}
	}
}
