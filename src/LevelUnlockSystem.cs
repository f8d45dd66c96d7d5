/*
 * Sets which level-select buttons can be pressed, based on saved unlock flags, and marks the game
 * as not playing while this screen is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUnlockSystem : MonoBehaviour {

	public GameObject[] Level;
	private int current_level;

	// Use this for initialization
	void Start () {
		dialogSystem.isGamePlaying = false;
		current_level = 0;

		// Level[0] is never touched. Level[i] for i of 1 or more is enabled only when the key
		// Level plus (i+1) holds 1, so Level[1] reads Level2.
		while(current_level < Level.Length - 1)
		{
			if(PlayerPrefs.GetInt("Level" + (current_level + 2)) == 1)
			{
				Level[current_level + 1].GetComponent<Button>().interactable = true;
			}
			else {
				Level[current_level + 1].GetComponent<Button>().interactable = false;
			}
			current_level = current_level + 1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
