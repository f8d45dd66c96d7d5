using UnityEngine;

public class StampedeFollow : MonoBehaviour {

	public Transform playerTransform;
	public float smoothSpeed;

	private Vector3 previousPos;
	private Vector3 bullVelocity;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Lerp factor is smoothSpeed times the step, so it covers that part of the remaining gap
		// each physics step rather than moving at a fixed speed.
		transform.position = Vector3.Lerp (transform.position, playerTransform.position, smoothSpeed * Time.deltaTime);
		bullVelocity = transform.position - previousPos;
		// Faces the direction moved since the last step; on a step with no movement it keeps its
		// rotation.
		if (bullVelocity != Vector3.zero)
			transform.rotation = Quaternion.LookRotation (bullVelocity);
		previousPos = transform.position;
	}
}
