// Stand-in for iTween (tweens): Hash and MoveFrom with "position", "islocal", "time", "delay" and
// "easetype", run as a component on the moved object over the engine's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutExpo, easeInOutQuad }

	Vector3 from, to;
	float time, delay, startTime;
	bool isLocal;
	EaseType easeType;

	/// <summary>Keys are taken in lower case, so "isLocal" and "islocal" are one key.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[((string)args[i]).ToLower()] = args[i + 1];
		}
		return hash;
	}

	/// <summary>The object jumps to "position" and moves back to where it is now.</summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.isLocal = args["islocal"] is bool local && local;
		tween.to = tween.isLocal ? target.transform.localPosition : target.transform.position;
		tween.from = (Vector3)args["position"];
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0;
		tween.easeType = args["easetype"] is EaseType ease ? ease : EaseType.easeOutExpo;
		tween.startTime = Time.time;
		tween.Place(0);
	}

	void Update()
	{
		float t = Math.Clamp((Time.time - startTime - delay) / time, 0, 1);
		Place(t);
		if (t >= 1)
		{
			Destroy(this);
		}
	}

	void Place(float t)
	{
		t = easeType == EaseType.easeInOutQuad ? (t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t)) : (t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t));
		Vector3 p = Vector3.Lerp(from, to, t);
		if (isLocal)
		{
			transform.localPosition = p;
		}
		else
		{
			transform.position = p;
		}
	}
}
