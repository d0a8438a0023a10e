/*
 * Persistent singleton that fades the panel tagged Overlay up to full opacity or down to zero,
 * then runs the callbacks queued for that fade. Without such a panel the callback runs at once.
 * Update eases alpha toward the goal and snaps it within 0.05.
 */
using UnityEngine;

public class TransitionScene : MonoBehaviour 
{
	private static TransitionScene _instance;
	
	private UIPanel panel;
	
	private bool transitionOut;
	private bool transitionIn;
	
	private float speed;
	
	public delegate	void CallBackAfterTransitDelegate();
	public event	CallBackAfterTransitDelegate CallbackAfterTransit;
	
	/// <summary>
	/// Searches the scene if Awake has not set the instance yet.
	/// </summary>
	public static TransitionScene instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(TransitionScene)) as TransitionScene;
			}
			return _instance;
		}
	}
	
	private void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
		_instance = this;
	}

	void Update()
	{
		if(transitionIn)
		{
			// Closes a share of the gap each frame: speed 5 at 60 fps closes about 8%, so the snap
			// at 0.95 comes after about 35 frames.
			panel.alpha = Mathf.Lerp(panel.alpha,1,Time.deltaTime * speed);
			if(panel.alpha >= 0.95f)
			{
				panel.alpha = 1;
				transitionIn = false;
				// Callbacks are cleared before firing so each one runs only once and one queued by them stays.
				if(CallbackAfterTransit != null)
				{
					CallBackAfterTransitDelegate callback = CallbackAfterTransit;
					CallbackAfterTransit=null;
					callback();
				}
			}
		}
		else if(transitionOut)
		{
			panel.alpha = Mathf.Lerp(panel.alpha,0,Time.deltaTime * speed);
			if(panel.alpha <= 0.05f)
			{
				transitionOut=false;
				panel.alpha=0;
				if(CallbackAfterTransit != null)
				{
					CallBackAfterTransitDelegate callback = CallbackAfterTransit;
					CallbackAfterTransit=null;
					callback();
				}
			}
		}
	}
	
	/// <summary>
	/// Callbacks accumulate, so repeated calls fire together at the end; Update checks transitionIn
	/// first if both are set.
	/// </summary>
	public void TransitionIn(CallBackAfterTransitDelegate func,float speed)
	{
		if(FindPanel())
		{
			panel.alpha=0;
			this.speed =speed;
			CallbackAfterTransit += func;
			transitionIn=true;	
		}
		else 
		{
			func();
		}
	}
	
	public void TransitionOut(CallBackAfterTransitDelegate func,float speed)
	{
		if(FindPanel())
		{
			panel.alpha=1;
			this.speed =speed;
			CallbackAfterTransit += func;
			transitionOut=true;	
		}
		else 
		{
			func();
		}
	}

	private bool FindPanel()
	{
		GameObject transitionPanel = GameObject.FindWithTag("Overlay");
		if(transitionPanel != null)
		{
			panel = transitionPanel.GetComponent<UIPanel>();
			return true;
		}
		return false;
	}
	
}
