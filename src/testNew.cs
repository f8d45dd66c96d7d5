/*
 * Runs the character shop. It loads coins, best distance and a saved state per character (0
 * locked, 1 owned, 2 selected), shows each state on its buy button, and spins the selected model.
 * Each character button either buys a locked character when the coins cover its price, or, if the
 * character is owned, demotes the selected one to owned and selects this one. It saves PlayerNum,
 * which the game scenes read. Every change is written to PlayerPrefs at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class testNew : MonoBehaviour {

	int coins;
	public Text coinText;

	public Text HighestDistanceText;

	int player1Stats;
	int player2Stats;
	int player3Stats;
	int player4Stats;
	/// <summary>
	/// Index i holds the state saved under Player i Stats; four slots are read and written.
	/// </summary>
	public int[] playerStats;
	int gameJustStarted;

	public Button[] playerButton;
	public Button[] playerBuyButton;
	public GameObject[] player;
	public int playerNum;
	int highestDistance;

	public Sprite buySprite;
	public Sprite selectSprite;
	public Sprite selectedSprite;

	// Use this for initialization
	void Start () {
		highestDistance = PlayerPrefs.GetInt("HighestDistance");
		coins = PlayerPrefs.GetInt("Coins");
		coinText.text = coins.ToString();

		HighestDistanceText.text = "Highest Distance: " + highestDistance.ToString();

		playerStats[0] = PlayerPrefs.GetInt("Player0Stats");
		playerStats[1] = PlayerPrefs.GetInt("Player1Stats");
		playerStats[2] = PlayerPrefs.GetInt("Player2Stats");
		playerStats[3] = PlayerPrefs.GetInt("Player3Stats");
		// State 0 keeps the button's default sprite, as does any value outside 0 to 2.
		for(int i = 0; i < 4; i++)
		{
			if(playerStats[i] == 0)
			{
				continue;
			}
			else if(playerStats[i] == 1)
			{
				playerBuyButton[i].gameObject.GetComponent<Image>().sprite = selectSprite;
			}
			else if(playerStats[i] == 2)
			{
				playerBuyButton[i].gameObject.GetComponent<Image>().sprite = selectedSprite;
			}
		}
		
		// With PlayerNum 0, which is also the value when nothing is saved, character 0 counts as
		// selected even if never bought. This is held in memory only and not saved.
		if(PlayerPrefs.GetInt("PlayerNum") == 0)
		{
			playerStats[0] = 2;
			playerBuyButton[0].gameObject.GetComponent<Image>().sprite = selectedSprite;
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Spins the selected model 80 degrees a second. PlayerNum is read each frame, so a new
		// choice is followed at once.
		player[PlayerPrefs.GetInt("PlayerNum")].transform.Rotate(0, -80 * Time.deltaTime, 0);
	}

	public void Player1Btn(){
		// The select check runs before the buy check. A purchase sets state 1 after this test has
		// passed, so one click buys and a second click selects.
		if(playerStats[0] == 1)
		{
			for(int i = 0; i < 4; i++)
			{
				if(playerStats[i] == 2)
				{
					playerStats[i] = 1;

					PlayerPrefs.SetInt("Player"+i.ToString()+"Stats", 1);
					playerBuyButton[i].gameObject.GetComponent<Image>().sprite = selectSprite;

					playerNum = 0;
				}
			}
			playerStats[0] = 2;
			PlayerPrefs.SetInt("Player0Stats", 2);
			playerBuyButton[0].gameObject.GetComponent<Image>().sprite = selectedSprite;
			PlayerPrefs.SetInt("PlayerNum", 0);
		}
		
		
		// Price 1500: with 2000 coins this leaves 500, which is saved and shown at once.
		if(playerStats[0] == 0 && coins >= 1500)
		{
			playerStats[0] = 1;
			PlayerPrefs.SetInt("Player0Stats", 1);
			
			playerBuyButton[0].gameObject.GetComponent<Image>().sprite = selectSprite;
			coins -= 1500;
			PlayerPrefs.SetInt("Coins", coins);
			coinText.text = coins.ToString();
		}
	}

	public void Player2Btn(){
		if(playerStats[1] == 1)
		{
			for(int i = 0; i < 4; i++)
			{
				if(playerStats[i] == 2)
				{
					playerStats[i] = 1;

					PlayerPrefs.SetInt("Player"+i.ToString()+"Stats", 1);
					playerBuyButton[i].gameObject.GetComponent<Image>().sprite = selectSprite;

					playerNum = 1;
				}
			}
			playerStats[1] = 2;
			PlayerPrefs.SetInt("Player1Stats", 2);
			playerBuyButton[1].gameObject.GetComponent<Image>().sprite = selectedSprite;
			PlayerPrefs.SetInt("PlayerNum", 1);

		}
		// The second character costs 2000 coins.
		if(playerStats[1] == 0 && coins >= 2000)
		{
			playerStats[1] = 1;
			PlayerPrefs.SetInt("Player1Stats", 1);
			
			playerBuyButton[1].gameObject.GetComponent<Image>().sprite = selectSprite;
			coins -= 2000;
			PlayerPrefs.SetInt("Coins", coins);
			coinText.text = coins.ToString();
		}
	}

	public void Player3Btn(){
		Debug.Log(coins);
		if(playerStats[2] == 1)
		{
			for(int i = 0; i < 4; i++)
			{
				if(playerStats[i] == 2)
				{
					playerStats[i] = 1;

					PlayerPrefs.SetInt("Player"+i.ToString()+"Stats", 1);
					playerBuyButton[i].gameObject.GetComponent<Image>().sprite = selectSprite;

					playerNum = 2;
				}
			}
			playerStats[2] = 2;
			PlayerPrefs.SetInt("Player2Stats", 2);
			playerBuyButton[2].gameObject.GetComponent<Image>().sprite = selectedSprite;
			PlayerPrefs.SetInt("PlayerNum", 2);

		}
		// The third character costs 3500 coins.
		if(playerStats[2] == 0 && coins >= 3500)
		{
			playerStats[2] = 1;
			PlayerPrefs.SetInt("Player2Stats", 1);
			
			playerBuyButton[2].gameObject.GetComponent<Image>().sprite = selectSprite;
			coins -= 3500;
			PlayerPrefs.SetInt("Coins", coins);
			coinText.text = coins.ToString();
		}
	}

	public void Player4Btn(){
		if(playerStats[3] == 1)
		{
			for(int i = 0; i < 4; i++)
			{
				if(playerStats[i] == 2)
				{
					playerStats[i] = 1;

					PlayerPrefs.SetInt("Player"+i.ToString()+"Stats", 1);
					playerBuyButton[i].gameObject.GetComponent<Image>().sprite = selectSprite;

					playerNum = 3;
				}
			}
			playerStats[3] = 2;
			PlayerPrefs.SetInt("Player3Stats", 2);
			playerBuyButton[3].gameObject.GetComponent<Image>().sprite = selectedSprite;
			PlayerPrefs.SetInt("PlayerNum", 3);

		}
		// The fourth character costs 5000 coins.
		if(playerStats[3] == 0 && coins >= 5000)
		{
			playerStats[3] = 1;
			PlayerPrefs.SetInt("Player3Stats", 1);
			
			playerBuyButton[3].gameObject.GetComponent<Image>().sprite = selectSprite;
			coins -= 5000;
			PlayerPrefs.SetInt("Coins", coins);
			coinText.text = coins.ToString();
		}
	}

	public void playerSelectBtn(string playerName){
		if(playerName == "1" && playerStats[0] == 1)
		{
			
		}
	}

	/// <summary>
	/// Unity calls Reset in the editor when the component is added or reset; it clears all four
	/// states and the selection.
	/// </summary>
	void Reset(){
		PlayerPrefs.SetInt("Player0Stats", 0);
		PlayerPrefs.SetInt("Player1Stats", 0);
		PlayerPrefs.SetInt("Player2Stats", 0);
		PlayerPrefs.SetInt("Player3Stats", 0);
		PlayerPrefs.SetInt("PlayerNum", 0);
	}

	public void BackBtn(){
		SceneManager.LoadScene("MainMenu");
	}
}
