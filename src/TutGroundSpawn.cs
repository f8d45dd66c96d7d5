/*
 * Builds the tutorial track once at start. It hides the coin and distance labels, marks the run as
 * started, and places eight random set1 pieces in a row, each offset by the gap from firstPos to
 * secondPos. After six seconds of scaled time it shows the completion panel and freezes time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutGroundSpawn : MonoBehaviour {

	public GameObject[] groundObj;
	public Transform startPos;
	public Vector3 newPos;
	public Transform firstPos;
	public Transform secondPos;
	public Vector3 diffPos;
	public int platformLength;
	private int NoOfSpawn;
	public GameObject[] set1;
	public Transform[] Player;
	public GameObject TutorialComplete;
	public GameObject CoinText;
	public GameObject DisText;

	// Use this for initialization
	void Start () {
		CoinText.SetActive(false);
		DisText.SetActive(false);
		PlayerControl.gameStarted = true;
		newPos = startPos.position;
		diffPos = secondPos.position - firstPos.position;
		for(int i = 0; i<8;i++)
		{
			NoOfSpawn =  NoOfSpawn + 1;
			// The position advances before each placement, so the first piece sits one gap past
			// startPos, not on it.
			newPos += diffPos;
			Instantiate(set1[Random.Range(0,set1.Length)], newPos, Quaternion.identity);
		}
		StartCoroutine(TutorialFinish());
	}

	IEnumerator TutorialFinish(){
		yield return new WaitForSeconds(6f);
		TutorialComplete.SetActive(true);
		Time.timeScale = 0;
	}
}
