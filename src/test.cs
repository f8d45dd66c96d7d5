using UnityEngine;
using System.Collections;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	private bool btndown;

	/// <summary>
	/// Marks a button as held so a deselect right after a press is not logged.
	/// </summary>
	public  void OtherButtonsDown() {

		btndown = true;
	}
	public  void OtherButtonsUp() {

		// Clears the held flag 0.1 s after release, longer than the 0.05 s deselect check, so a
		// deselect caused by the same press is ignored.
		StartCoroutine(BtnDown());
	}

	// require this function to get called when button is selected (needed for controllers)
	public void Select() {
		Debug.Log("Selected");
	}

	// require this function to get called when button is deselected (needed for controllers)
	public void Deselect() {
		StartCoroutine(DeselectTime());
	}

	IEnumerator DeselectTime(){
		yield return new WaitForSeconds(0.05f);
		if(!btndown)
		{
			Debug.Log("Deselected");
		}
	}

	IEnumerator BtnDown(){
		yield return new WaitForSeconds(0.1f);
		btndown = false;
	}
}
