/*
 * Spawns pooled score effects: Special points use the special prefab and pool, every other colour
 * the default ones. Callers reach it through instance, set in Start.
 */
using UnityEngine;
using PathologicalGames;

public class Effects : MonoBehaviour {
	public static Effects instance;
	public GameObject scoreEffect4Prefab;

	public GameObject scoreEffectSpecialPrefab;
	private int indexScorePrefab = 4;
	private int indexBouncePrefab = 1;
	
	public void playScoreEffect(Vector3 pos, ScoreColorPointType color) {
		GameObject prefab = scoreEffect4Prefab;
		string poolName = "ScoreEffect";
		if (color == ScoreColorPointType.Special) {
			prefab = scoreEffectSpecialPrefab;
			poolName = "ScoreEffectSpecial";
		}

		Transform trans = PathologicalGames.PoolManager.Pools[poolName].Spawn(prefab.transform, pos, Quaternion.identity);
		// ScoreEffect despawns into this pool name, so it must match the spawning pool.
		trans.GetComponent<ScoreEffect>().namePool = poolName;
	}
	
	public void playBounceEffect(Vector3 pos, float angle) {
	}
	
	// Use this for initialization
	void Start () {
		instance = this;
	}
}
