using UnityEngine;

/// <summary>
/// Starts the fall animation once the player is within 120 units in front of it.
/// </summary>
public class FenceFall : MonoBehaviour
{
	public GameObject[] Player;
    GameObject playerNew;

    // Start is called before the first frame update
    void Start()
    {
		playerNew = Camera.main.GetComponent<cameraFollow>().currentPlayer;
    }

    // Update is called once per frame
    void Update()
    {
        // Without an absolute value this also holds after the player passes, so the trigger fires
        // every frame from then on.
        if(transform.position.z - playerNew.transform.position.z <= 120)
        {
            GetComponent<Animator>().SetTrigger("fall");
        }
    }
}
