// Stand-in for LeanTween (tweens): alpha of a SpriteRenderer and scale, with setEase and setDelay,
// run by one hidden object over the engine's frames whether the target is active or not.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutExpo }

public class LeanTween : MonoBehaviour
{
	static LeanTween runner;
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr alpha(GameObject target, float to, float time)
	{
		return Add(new LTDescr(target, false, new Vector3(to, 0, 0), time));
	}

	public static LTDescr scale(GameObject target, Vector3 to, float time)
	{
		return Add(new LTDescr(target, true, to, time));
	}

	static LTDescr Add(LTDescr tween)
	{
		if (runner == null)
		{
			tweens.Clear();
			runner = new GameObject("LeanTween").AddComponent<LeanTween>();
		}
		tweens.Add(tween);
		return tween;
	}

	void Update()
	{
		tweens.RemoveAll(tween => tween.Step());
	}
}

public class LTDescr
{
	readonly GameObject target;
	readonly bool scale;
	readonly float time, startTime;
	Vector3 from, to;
	float delay;
	bool begun;
	LeanTweenType ease = LeanTweenType.linear;

	internal LTDescr(GameObject target, bool scale, Vector3 to, float time)
	{
		this.target = target;
		this.scale = scale;
		this.to = to;
		this.time = time;
		startTime = Time.time;
	}

	public LTDescr setEase(LeanTweenType easeType)
	{
		ease = easeType;
		return this;
	}

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	/// <summary>Starts from the value the target has once the delay is over; true when done.</summary>
	internal bool Step()
	{
		float elapsed = Time.time - startTime - delay;
		if (target == null || elapsed < 0)
		{
			return target == null;
		}
		SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
		if (!begun)
		{
			begun = true;
			from = scale ? target.transform.localScale : new Vector3(sprite.color.a, 0, 0);
		}
		float t = time > 0 ? Math.Min(1, elapsed / time) : 1;
		if (ease == LeanTweenType.easeOutExpo && t < 1)
		{
			t = 1 - (float)Math.Pow(2, -10 * t);
		}
		Vector3 value = Vector3.Lerp(from, to, t);
		if (scale)
		{
			target.transform.localScale = value;
		}
		else
		{
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, value.x);
		}
		return elapsed >= time;
	}
}
