/*
 * Forwards tutorial button presses and releases to the single assigned Player's PlayerControl
 * flags, which its Update reads while a pointer is held.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {

	public GameObject Player;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

		public void LeftBtnClicked(){
		Player.GetComponent<PlayerControl>().clickLeft = true;
	}

	public void LeftBtnReleased(){
		Player.GetComponent<PlayerControl>().clickLeft = false;
	}

	public void RightBtnClicked(){
		Player.GetComponent<PlayerControl>().clickRight = true;
	}

	public void RightBtnReleased(){
		Player.GetComponent<PlayerControl>().clickRight = false;
	}
}
