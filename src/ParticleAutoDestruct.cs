/*
 * Destroys its game object two seconds after it starts.
 */
using UnityEngine;

public class ParticleAutoDestruct : MonoBehaviour {

    void Start()
    {
        Invoke("Destruct",2f);
    }

    void Destruct()
    {
        Destroy(gameObject);
    }
}
