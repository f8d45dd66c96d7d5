using UnityEngine;

/// <summary>
/// Turns on gravity once the runner is within 500 units behind it along z, so it stays put until
/// then.
/// </summary>
public class iceball : MonoBehaviour
{
    // Start is called before the first frame update
    Rigidbody rb;
    public GameObject playerNew;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Takes the runner from the main camera's cameraFollow, so a camera with that component
        // must exist when this starts.
        playerNew = Camera.main.GetComponent<cameraFollow>().currentPlayer;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(transform.position.z - playerNew.transform.position.z);
        if((transform.position.z - playerNew.transform.position.z) <= 500)
        {
            rb.useGravity = true;
        }
    }
}
