using UnityEngine;

/// <summary>
/// Keeps this object's z locked to the camera each frame, leaving x and y alone.
/// </summary>
public class colliderPosition : MonoBehaviour
{
    public Transform cameraTransform;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, cameraTransform.position.z);
    }
}
