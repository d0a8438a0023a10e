using UnityEngine;

public class ParticleAdjust : MonoBehaviour {
	public ParticleSystem[] particle;
	
	// Use this for initialization
	void Start () {
		// Removes the object one second after it appears.
		Destroy(gameObject, 1f);
	}
}
