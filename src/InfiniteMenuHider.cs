/*
 * Each frame, hides the Coin and Run objects once the referenced player has died.
 */
using UnityEngine;

public class InfiniteMenuHider : MonoBehaviour
{
    public GameObject Coin;
    public GameObject Run;
    public PlayerControl plyc;

	void Start ()
    {
		
	}
	
	void Update ()
    {
        if (plyc.haveDied)
        {
            Coin.SetActive(false);
            Run.SetActive(false);

        }
	}
}
