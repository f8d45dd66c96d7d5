/*
 * Relays on-screen left and right button presses and releases to the PlayerControl of the runner
 * chosen by the saved PlayerNum. It does this by setting that runner's clickLeft and clickRight
 * flags, which PlayerControl reads each frame.
 */
using UnityEngine;

public class InputController : MonoBehaviour {

	public GameObject[] Player;
	private int playerNum;

	// Use this for initialization
	void Start () {
		// Read once at start. It must be a valid index into Player, or every button handler
		// throws; with no saved value it is 0.
		playerNum = PlayerPrefs.GetInt("PlayerNum");

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void LeftBtnClicked(){
		Player[playerNum].GetComponent<PlayerControl>().clickLeft = true;
	}

	public void LeftBtnReleased(){
		Player[playerNum].GetComponent<PlayerControl>().clickLeft = false;
	}

	public void RightBtnClicked(){
		Player[playerNum].GetComponent<PlayerControl>().clickRight = true;
	}

	public void RightBtnReleased(){
		Player[playerNum].GetComponent<PlayerControl>().clickRight = false;
	}
}
