using UnityEngine;

public class DestroyParticle : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        // The object removes itself half a second after it spawns.
        Destroy(gameObject, 0.5f);
	}
}
