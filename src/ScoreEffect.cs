/*
 * Pooled score effect that, on each spawn, acts by scoreStyle: it waits, plays one Animation,
 * plays three child rounds in staggered order, or scales and fades four rounds with LeanTween,
 * after which suicide despawns it into the pool named by namePool. For type4, Awake records each
 * round's scale so reset can restore it before reuse.
 */
using UnityEngine;
using System.Collections;

public class ScoreEffect : MonoBehaviour {
	public ScoreEffectType scoreStyle;
	public float time;
	public float size;
	public string namePool = "ScoreEffect";
	
	public GameObject[] rounds;
	private float[] alphas;
	private Vector3[] scales;
	
	public enum ScoreEffectType {
		type1,
		type2,
		type3,
		type4,
		type5
	}

	/// <summary>
	/// Resetting before despawn returns the instance to its starting look for the next spawn.
	/// </summary>
	public void suicide()
	{
		reset();
		PathologicalGames.PoolManager.Pools[namePool].Despawn(transform);
	}

	void Awake()
	{
		switch (scoreStyle)
		{
		case ScoreEffectType.type1:
		case ScoreEffectType.type2:
		case ScoreEffectType.type3:
			break;
		case ScoreEffectType.type4:
			// type4 needs exactly four rounds: these arrays hold four and OnSpawned tweens rounds
			// 0 to 3.
			alphas = new float[4];
			scales = new Vector3[4];
			for (int i = 0; i < rounds.Length; i++)
			{
				alphas[i] = rounds[i].GetComponent<SpriteRenderer>().color.a;
				scales[i] = rounds[i].transform.localScale;
			}
			break;
		}
	}

	public void OnSpawned()
	{
		switch (scoreStyle)
		{
		case ScoreEffectType.type1:
			Invoke("suicide", 1.5f);
			break;
		case ScoreEffectType.type2:
			GetComponent<Animation>().Play();
			Invoke("suicide", 1.0f);
			break;
		case ScoreEffectType.type3:
			if (rounds[0] != null)
			{
				// Rounds start last to first, 0.1 s apart: rounds[2] at 0 s, rounds[1] at 0.1 s,
				// rounds[0] at 0.2 s.
				StartCoroutine(playAnim(rounds[2].GetComponent<Animation>(), 0.0f));
				StartCoroutine(playAnim(rounds[1].GetComponent<Animation>(), 0.1f));
				StartCoroutine(playAnim(rounds[0].GetComponent<Animation>(), 0.2f));
			}
			Invoke("suicide", 1.5f);
			break;
		case ScoreEffectType.type4:
			if (rounds[0] != null)
			{
				reset();
				// Each round fades 0.04 s after it starts scaling, and each round starts 0.04 s
				// after the previous one.
				LeanTween.scale(rounds[0], Vector3.one * size, time).setEase(LeanTweenType.easeOutExpo).setDelay(0.0f);
				LeanTween.alpha(rounds[0], 0.0f, time).setEase(LeanTweenType.easeOutExpo).setDelay(0.04f);
				
				LeanTween.scale(rounds[1], Vector3.one * size, time).setEase(LeanTweenType.easeOutExpo).setDelay(0.04f);
				LeanTween.alpha(rounds[1], 0.0f, time).setEase(LeanTweenType.easeOutExpo).setDelay(0.08f);
				LeanTween.scale(rounds[2], Vector3.one * size, time).setEase(LeanTweenType.easeOutExpo).setDelay(0.08f);
				LeanTween.alpha(rounds[2], 0.0f, time).setEase(LeanTweenType.easeOutExpo).setDelay(0.12f);
				LeanTween.scale(rounds[3], Vector3.one * size, time).setEase(LeanTweenType.easeOutExpo).setDelay(0.12f);
				LeanTween.alpha(rounds[3], 0.0f, time).setEase(LeanTweenType.easeOutExpo).setDelay(0.16f);
				// Waits time + 0.8 s, e.g. 1.3 s for time 0.5, after the last fade ends at time +
				// 0.16 s.
				Invoke("suicide", time + 0.8f);
			}
			break;
		case ScoreEffectType.type5:
			if (rounds[0] != null)
			{
				StartCoroutine(playAnim(rounds[2].GetComponent<Animation>(), 0.0f));
				StartCoroutine(playAnim(rounds[1].GetComponent<Animation>(), 0.1f));
				StartCoroutine(playAnim(rounds[0].GetComponent<Animation>(), 0.2f));
			}
			Invoke("suicide", 1.5f);
			break;
		}
	}

	void reset()
	{
		switch (scoreStyle)
		{
		case ScoreEffectType.type1:
		case ScoreEffectType.type2:
		case ScoreEffectType.type3:
			break;
		case ScoreEffectType.type4:
			for (int i = 0; i < rounds.Length; i++)
			{
				Color color = rounds[i].GetComponent<SpriteRenderer>().color;
				rounds[i].GetComponent<SpriteRenderer>().color = new Color(color.r, color.g, color.b, 1.0f);
				rounds[i].transform.localScale = scales[i];
			}
			break;
		}
	}
	
	private IEnumerator playAnim(Animation anim, float delay)
	{
		yield return new WaitForSeconds(delay);
		// Stopping first makes Play restart the clip even if it is still running.
		anim.Stop();
		anim.Play();
	}
}
