using UnityEngine;

public class torando : MonoBehaviour {

	private float rotspeed = 300;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 300 degrees per second around the up axis.
		transform.Rotate(new Vector3(0,rotspeed * Time.deltaTime,0));
	}
}
