/*
 * Each frame, looks for coin-layer colliders within three units of this object and sets the
 * magneto flag when any are found; a red wire sphere of the same radius shows that range in the
 * editor.
 */
using UnityEngine;

public class MAgnet : MonoBehaviour
{
    public bool magneto;
    public LayerMask coinLayer;


	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        Collider[] coins = Physics.OverlapSphere(transform.position, 3f, coinLayer);
        foreach(Collider coin in coins)
        {
            Debug.Log("Coin");
            if(coins.Length > 0)
            {
                // The flag stays true once set, since nothing here clears it.
                magneto = true;
            }
        }

    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, 3f);
    }
}
