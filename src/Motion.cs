/*
 * Gives an NGUI sprite a trail of four copies, built in Awake from UI2DSprite or UISprite per
 * is2DSprite. While the object is away from its start position one copy fades in every 0.2 s,
 * cycling; on return all copies fade out together.
 */
using UnityEngine;

public class Motion : MonoBehaviour {
	public bool is2DSprite;
	private UI2DSprite sprite2D;
	private UISprite sprite;
	private Vector3 orgPos;
	private GameObject[] tails;
	private float updateFrameRate = 0.2f;
	private float lastChange;
	public bool isActive;
	public float delta;
	private int max = 4;
	private Vector3 prePos;
	private int index;
	
	void Awake()
	{
		// Copies are built here, so is2DSprite and delta must be set before Awake.
		tails = new GameObject[max];
		if (is2DSprite)
		{
			sprite2D = GetComponent<UI2DSprite>();			
		}
		else
		{
			sprite = GetComponent<UISprite>();			
		}

		for (int i = 0; i < tails.Length; i++)
		{
			if (is2DSprite)
			{
				UI2DSprite tail = NGUITools.AddWidget<UI2DSprite>(gameObject);
				tails[i] = tail.gameObject;
				tails[i].transform.parent = transform;	
				// Copy i trails by delta along local x: with delta 10, copy 2 sits at -20.
				tails[i].transform.localPosition = new Vector3(-delta * i, 0, 0);				
				tails[i].transform.localEulerAngles = Vector3.zero;				
				tails[i].transform.localScale = Vector3.one;
				tails[i].name = gameObject.name + "_tail" + i;
				
				tail.sprite2D = sprite2D.sprite2D;
				tail.width = sprite2D.width;
				tail.height = sprite2D.height;
				// Copies start invisible; only drawTails raises their alpha.
				tail.alpha = 0;
				tail.depth = 2;				
			}
			else
			{
				UISprite tail = NGUITools.AddWidget<UISprite>(gameObject);
				tails[i] = tail.gameObject;
				tails[i].transform.parent = transform;	
				tails[i].transform.localPosition = new Vector3(-delta * i, 0, 0);				
				tails[i].transform.localEulerAngles = Vector3.zero;				
				tails[i].transform.localScale = Vector3.one;
				tails[i].name = gameObject.name + "_tail" + i;
				
				tail.atlas = sprite.atlas;
				tail.spriteName = sprite.spriteName;
				tail.MakePixelPerfect();
				tail.alpha = 0;
				tail.depth = 2;
			}
		}

		isActive = false;
		prePos = transform.localPosition;
		orgPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.localPosition != orgPos)
		{
			isActive = true;
			if (Time.time - lastChange > updateFrameRate)
			{
				drawTails(transform.localPosition);
				lastChange = Time.time;
			}
		}
		else 
		{
			// isActive makes the fade-out run once per return rather than every frame.
			if (isActive)
			{
				undrawTails();
			}
		}
	}

	private void drawTails(Vector3 curPos)
	{
		// Target alpha is 0.1 × (4 − index): copy 0 gets 0.4, copy 3 gets 0.1, then index wraps to
		// 0.
		TweenAlpha.Begin(tails[index], 0.2f, 0.1f * (max - index));
		++index;
		if(index > max - 1)
		{
			index = 0;
		}
		curPos = prePos;
	}

	public void undrawTails()
	{
		isActive = false;
		disableTails();
	}

	private void disableTails()
	{
		for (int i = 0; i < tails.Length; i++)
		{
			TweenAlpha.Begin(tails[i], 0.2f, 0.0f);
		}
	}
}
