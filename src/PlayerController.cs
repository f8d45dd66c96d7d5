/*
 * Moves this object in world space from the input axes: the horizontal axis drives world forward
 * (z) and the vertical axis drives world right (x), at MoveSpeed units per second.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

    public float MoveSpeed;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetAxis("Horizontal") != 0)
        {
            // Scaling by Time.deltaTime ties speed to time rather than frame rate; an axis value
            // of 1 with MoveSpeed 5 moves 5 units along z per second.
            transform.Translate(Vector3.forward * Input.GetAxis("Horizontal") * Time.deltaTime * MoveSpeed, Space.World);
        }

        if (Input.GetAxis("Vertical") != 0)
        {
            transform.Translate(Vector3.right * Input.GetAxis("Vertical") * Time.deltaTime * MoveSpeed, Space.World);
        }
    }
}
