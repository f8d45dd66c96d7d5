/*
 * Runs an upgrade shop for three powers, magnet, coin multiplier and invincibility, each with
 * levels 0 to 5 kept in PlayerPrefs. Start reads the saved coins and levels and fills the labels,
 * prices and level pips; UpgradePower, called with a power name, checks the balance, charges,
 * raises the level, refreshes the same UI and saves. The balance is held in tempScore as coins
 * times a random factor and recovered by dividing, and UpdateScore writes that count back to
 * PlayerPrefs and the coins label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopKeeper : MonoBehaviour
{
    private int magnetLevel;
    private int multiplierLevel;
    private int invisLevel;
 
    /// <summary>
    /// Coins times secretRandom; every change adds or subtracts whole multiples of secretRandom, so
    /// dividing by it gives the exact coin count.
    /// </summary>
    private int tempScore;

    private int secretRandom;
    
    [SerializeField]
    private Text totalCoins;
    [SerializeField]
    private Text powerMagnetText;
    [SerializeField]
    private Text powerMultiplierText;
    [SerializeField]
    private Text powerInvisText;
    [SerializeField]
    private Text powerMagnetPrice;
    [SerializeField]
    private Text powerMultiplierPrice;
    [SerializeField]
    private Text powerInvisPrice;
    [SerializeField]
    private Button powerMagnetButton;
    [SerializeField]
    private Button powerMultiplierButton;
    [SerializeField]
    private Button powerInvisButton;
    [SerializeField]
    private GameObject powerMagnetParent;
    [SerializeField]
    private GameObject powerMultiplierParent;
    [SerializeField]
    private GameObject powerInvisParent;


    // Use this for initialization
    void Start ()
    {
        // The integer overload excludes the upper bound, so the factor is 7 to 12.
        secretRandom = Random.Range(7, 13);

        // With 120 saved coins and a factor of 9, tempScore starts at 1080.
        tempScore = PlayerPrefs.GetInt("Coins")*secretRandom;
        UpdateScore();

        magnetLevel = PlayerPrefs.GetInt("MagnetLevel");
        multiplierLevel = PlayerPrefs.GetInt("MultiplierLevel");
        invisLevel = PlayerPrefs.GetInt("InvisLevel");

        powerMagnetText.text = "Magnet Upgrade lvl. " + magnetLevel;
        powerMultiplierText.text = "Coin Upgrade lvl. " + multiplierLevel;
        powerInvisText.text = "Invincibility Upgrade lvl. " + invisLevel;

        // The next level costs 50 times one more than the current level: 50 at level 0, 150 at
        // level 2, 250 at level 4.
        powerMagnetPrice.text = "" + (50 * (magnetLevel + 1));
        powerMultiplierPrice.text = "" + (50 * (multiplierLevel + 1));
        powerInvisPrice.text = "" + (50 * (invisLevel + 1));

        // At level 5 or more the label shows Max, the price is blanked and the button disabled, so
        // no further purchase can start from it.
        if (magnetLevel >= 5)
        {
            powerMagnetText.text = "Magnet Upgrade lvl. Max";
            powerMagnetPrice.text = "";
            powerMagnetButton.interactable = false;
        }
        if (multiplierLevel >= 5)
        {
            powerMultiplierText.text = "Coin Upgrade lvl. Max";
            powerMultiplierPrice.text = "";
            powerMultiplierButton.interactable = false;
        }
        if (invisLevel >= 5)
        {
            powerInvisText.text = "Invincibility Upgrade lvl. Max";
            powerInvisPrice.text = "";
            powerInvisButton.interactable = false;
        }

        // One child is turned on per level, so each parent needs at least five children; GetChild
        // throws for an index past its child count.
        for (int i = 0; i < magnetLevel; i++)
        {
            powerMagnetParent.transform.GetChild(i).gameObject.SetActive(true);
        }
        for (int i = 0; i < multiplierLevel; i++)
        {
            powerMultiplierParent.transform.GetChild(i).gameObject.SetActive(true);
        }
        for (int i = 0; i < invisLevel; i++)
        {
            powerInvisParent.transform.GetChild(i).gameObject.SetActive(true);
        }

    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void UpdateScore()
    {
        totalCoins.text = "" + tempScore/secretRandom;
        // Saving here makes each purchase store the spent coins at once.
        PlayerPrefs.SetInt("Coins", tempScore / secretRandom);
    }

    public void UpdatePower()
    {
       
    }

    /// <summary>
    /// power must be "magnet", "multiplier" or "invis"; any other string, or a balance below the
    /// price, changes nothing.
    /// </summary>
    public void UpgradePower(string power)
    {
        switch (power)
        {
            case "magnet":
                if (tempScore/secretRandom >= 50 * (magnetLevel + 1))
                {
                    // Buying the last level, from 4, charges 250, sets the level to 5 and locks the
                    // button.
                    if (magnetLevel >= 4)
                    {
                        tempScore -= (50 * (magnetLevel + 1)) * secretRandom;
                        magnetLevel = 5;
                        powerMagnetText.text = "Magnet Upgrade lvl. Max";
                        powerMagnetPrice.text = "";
                        powerMagnetButton.interactable = false;
                    }
                    else
                    {
                        // With tempScore 1080, factor 9 and magnet level 1, the price is 100; 1080
                        // / 9 = 120 passes the check, tempScore drops by 900 to 180, leaving 20
                        // coins, the level becomes 2 and the shown price 150.
                        tempScore -= (50 * (magnetLevel + 1)) * secretRandom;
                        magnetLevel++;
                        powerMagnetText.text = "Magnet Upgrade lvl. " + magnetLevel;
                        powerMagnetPrice.text = "" + (50 * (magnetLevel + 1));
                    }

                    // Starting from the first child also covers the newly bought level; earlier
                    // pips are already on.
                    for (int i = 0; i < magnetLevel; i++)
                    {
                        powerMagnetParent.transform.GetChild(i).gameObject.SetActive(true);
                    }

                    // The level is saved on every successful purchase, including the last.
                    PlayerPrefs.SetInt("MagnetLevel", magnetLevel);
                    UpdateScore();
                }
                break;
            case "multiplier":
                // Same steps as the magnet case, for the coin multiplier level.
                if (tempScore / secretRandom >= 50 * (multiplierLevel + 1))
                {
                    if (multiplierLevel >= 4)
                    {
                        tempScore -= (50 * (multiplierLevel + 1)) * secretRandom;
                        multiplierLevel = 5;
                        powerMultiplierText.text = "Coin Upgrade lvl. Max";
                        powerMultiplierPrice.text = "";
                        powerMultiplierButton.interactable = false;
                    }
                    else
                    {
                        tempScore -= (50 * (multiplierLevel + 1)) * secretRandom;
                        multiplierLevel++;
                        powerMultiplierText.text = "Coin Upgrade lvl. " + multiplierLevel;
                        powerMultiplierPrice.text = "" + (50 * (multiplierLevel + 1));
                    }


                    for (int i = 0; i < multiplierLevel; i++)
                    {
                        powerMultiplierParent.transform.GetChild(i).gameObject.SetActive(true);
                    }
                    UpdateScore();
                    // Stored under MultiplierLevel, the key Start reads back.
                    PlayerPrefs.SetInt("MultiplierLevel", multiplierLevel);
                }
                break;
            case "invis":
                if (tempScore / secretRandom >= 50 * (invisLevel + 1))
                {
                    if (invisLevel >= 4)
                    {
                        tempScore -= (50 * (invisLevel + 1)) * secretRandom;
                        invisLevel = 5;
                        powerInvisText.text = "Invincibility Upgrade lvl. Max";
                        powerInvisPrice.text = "";
                        powerInvisButton.interactable = false;
                    }
                    else
                    {
                        tempScore -= (50 * (invisLevel + 1)) * secretRandom;
                        invisLevel++;
                        powerInvisText.text = "Invincibility Upgrade lvl. " + invisLevel;
                        powerInvisPrice.text = "" + (50 * (invisLevel + 1));
                    }

                    for (int i = 0; i < invisLevel; i++)
                    {
                        powerInvisParent.transform.GetChild(i).gameObject.SetActive(true);
                    }

                    UpdateScore();
                    PlayerPrefs.SetInt("InvisLevel", invisLevel);
                }
                break;
            default:
                break;
        }
    }

    public void GoToMainMenu(string SceneName)
    {
        // Loads the scene whose name the caller passes; the name must be in the build's scene list
        // for loading to succeed.
        SceneManager.LoadScene(SceneName);
    }
}
