// Stand-in for NGUI (the UI widget library): plain widgets holding what the scripts set, and
// TweenAlpha fading a widget over the engine's frames.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100, height = 100, depth;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	/// <summary>Whole-pixel position at scale one.</summary>
	public void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3((float)System.Math.Round(p.x), (float)System.Math.Round(p.y), p.z);
		transform.localScale = Vector3.one;
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

public class UIAtlas : MonoBehaviour { }

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}

public static class NGUITools
{
	/// <summary>A new child object of parent holding a new widget.</summary>
	public static T AddWidget<T>(GameObject parent) where T : UIWidget, new()
	{
		GameObject child = new GameObject(typeof(T).Name);
		child.transform.parent = parent.transform;
		return child.AddComponent<T>();
	}
}

public class TweenAlpha : MonoBehaviour
{
	float from, to, duration, startTime;

	/// <summary>Fades the widget on go from its alpha now to alpha, reusing a tween already there.</summary>
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.from = go.GetComponent<UIWidget>().alpha;
		tween.to = alpha;
		tween.duration = duration;
		tween.startTime = Time.time;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		float t = duration > 0 ? (Time.time - startTime) / duration : 1;
		GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, t);
		if (t >= 1)
		{
			enabled = false;
		}
	}
}
