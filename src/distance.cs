/*
 * Sits beside PlayerControl and measures forward z travel from a start marker, in steps of five
 * units. It raises PlayerControl's speeds every 250 m and ends the level at levelCompleteDistance.
 * It collects coins and timed power-ups by trigger tag. Each coin is also counted in
 * hiddenCoinValue, scaled by a random factor, and death rebuilds the saved Coins total from that
 * scaled copy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using System.Security.Cryptography;

public class distance : MonoBehaviour
{
	public GameObject Particle;

	public AudioSource CoinSorce;

	public Transform startPostTransform;
	private float startPos;
	public int distanceMoved;
	public Text distanceText;

	private int coinCount;
	public Text coinText;
	public Text highestDistanceText;

	public Text levelname;

	// Difficulty increase
	public float distanceDiff = 0;

	// Level completed
	private float levelNum;
	public float levelCompleteDistance;
	private bool LevelCompleted;
	public GameObject GameOverImg;
	public GameObject LevelCompletedImg;

	public GameObject PlayBtn;
	public GameObject PlayBtnLC;	// LevelCompleted panel play button
	public GameObject NextBtnLC;

	public string Level;
	public GameObject DistancePanel;

	public GameObject Coin;
	public GameObject Slider;

	// Random encryption value
	public int randomEncryptionValue;

	// Hidden coin count
	public int hiddenCoinValue;

	// Original coin;
	public int originalCoinCount;


	public GameObject logoRemove;

	// Check for Infinite Runner
	public bool isInfiniteRun;


	// Bool for coinMultiplier
	public bool coinTwice = false;

	// Bool for magnet
	public bool Mg = false;

	// Radius of magnet
	public float radius;


    bool clean;

    public Collider[] Cols;

    float speed;
    // Start is called before the first frame update
    void Start()
    {   
        hiddenCoinValue = 0;
        // The integer Random.Range excludes its maximum, so the factor is 4 to 8 and never zero,
        // which death relies on when it divides.
        randomEncryptionValue = UnityEngine.Random.Range(4,9);
        // The starting total is stored scaled: 10 saved coins with factor 6 gives 60.
        originalCoinCount = PlayerPrefs.GetInt("Coins") * randomEncryptionValue;

        Time.timeScale = 1;
		startPos = startPostTransform.position.z;
		coinCount = PlayerPrefs.GetInt("Coins");
		coinText.text = coinCount.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if(Mg) {

            PullCoins();   
         
        }


        // Rounding happens before the integer division: 1237.6 units rounds to 1238, and 1238 / 5
        // gives 247 m.
        distanceMoved = Mathf.RoundToInt(transform.position.z - startPos) / 5;
		distanceText.text = distanceMoved.ToString() + "m";

		// Increase difficulty every 250m
		if(distanceMoved - distanceDiff >= 250)
		{
			// All three speeds grow by 10%. Then distanceDiff moves up to the current distance, so
			// the next raise comes 250 m later.
			GetComponent<PlayerControl>().movementSpeed = GetComponent<PlayerControl>().movementSpeed * 1.1f;
			GetComponent<PlayerControl>().playerSpeed = GetComponent<PlayerControl>().playerSpeed * 1.1f;
			GetComponent<PlayerControl>().maxPlayerSpeed = GetComponent<PlayerControl>().maxPlayerSpeed * 1.1f;
			distanceDiff = distanceMoved;
		}

		// Level complete
		if(distanceMoved >= levelCompleteDistance && !LevelCompleted)
		{
			// Next button
			DistancePanel.SetActive(true);
			GameOverImg.SetActive(false);
			PlayBtn.SetActive(false);

			Coin.SetActive(false);
			Slider.SetActive(false);


			logoRemove.SetActive(false);

			NextBtnLC.SetActive(true);
			LevelCompletedImg.SetActive(true);
			death();
			Time.timeScale = 0;
			// This flag keeps the block from running again, while timeScale 0 halts scaled time.
			LevelCompleted = true;
			

			// Checkpoint
			if(PlayerPrefs.GetInt(Level) == 0)
			{
				// Marks the level's key as reached. A saved value other than 0 is left alone.
				PlayerPrefs.SetInt(Level, 1);
			}
			
			// Special case
			if(Level.Equals("Level22"))
			{
				// For Level22, both level-complete buttons are hidden and the plain play button is
				// shown.
				PlayBtn.SetActive(true);
				PlayBtnLC.SetActive(false);
				NextBtnLC.SetActive(false);
			}
		}
    }

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "coin")
		{
			// Play coin sound here
			CoinSorce.Play();

			if(coinTwice)
			{
				// With the doubler on, both counters gain two coins' worth: factor 6 adds 12 to
				// hiddenCoinValue.
				coinCount = coinCount + 2;
				hiddenCoinValue = hiddenCoinValue + randomEncryptionValue;
				hiddenCoinValue = hiddenCoinValue + randomEncryptionValue;
			} else
			{
				coinCount++;
				hiddenCoinValue = hiddenCoinValue + randomEncryptionValue;
			}

			
			
			coinText.text = coinCount.ToString();
			// The saved total is rewritten on every pickup, before death recomputes it.
			PlayerPrefs.SetInt("Coins", coinCount);



			Instantiate(Particle, col.transform.position, Quaternion.identity);
			Destroy(col.gameObject);
		}

        // Each power-up starts its own coroutine, and a repeat pickup starts another one whose end
        // also clears the flag.
        if(col.tag == "unaffected")
        {
            StartCoroutine("InvisCo");
        }

        if(col.tag == "magnet")
        {
            StartCoroutine(Magnet());
        }

        if(col.tag == "twice")
		{
            StartCoroutine("CoinCo");
        }
        

		
	}

    IEnumerator CoinCo()
    {
        coinTwice = true;
        // The doubler lasts the saved MultiplierLevel plus 3 seconds of scaled time, so level 0 or
        // a missing key gives 3 s.
        yield return new WaitForSeconds(PlayerPrefs.GetInt("MultiplierLevel")+3);
        coinTwice = false;
    }
    IEnumerator InvisCo()
    {
        // Clears PlayerControl's static die flag for InvisLevel + 3 seconds, then sets it back to
        // true.
        PlayerControl.die = false;
        yield return new WaitForSeconds(PlayerPrefs.GetInt("InvisLevel")+3);
        PlayerControl.die = true;
        
    }
	
	public void death()
	{
		// Backtrack Coins
		hiddenCoinValue = hiddenCoinValue/randomEncryptionValue;

		int displayCoin = (originalCoinCount/randomEncryptionValue) + hiddenCoinValue;
		PlayerPrefs.SetInt("Coins", displayCoin);

		// Remove text display
		coinText.enabled = false;
		distanceText.enabled = false;
		levelname.enabled = false;
		Coin.SetActive(false);

		logoRemove.SetActive(false);

		// Shows the stored best first and replaces it if this run went further: best 300 and a run
		// of 412 saves and shows 412 M.
		highestDistanceText.text = PlayerPrefs.GetInt("HighestDistance").ToString() + " M";
		if(distanceMoved > PlayerPrefs.GetInt("HighestDistance"))
		{
			PlayerPrefs.SetInt("HighestDistance", distanceMoved);
			highestDistanceText.text = distanceMoved.ToString() + " M";
		}
	}





    IEnumerator Magnet()
    {
        Mg = true;
        yield return new WaitForSeconds(PlayerPrefs.GetInt("MagnetLevel")+3);
        Mg = false;
    }




    void PullCoins(){

        speed = 0f;

        // While Mg is set this runs every frame and gathers all colliders within radius of the
        // player.
        Cols = Physics.OverlapSphere(transform.position, radius);
            
    
        foreach(Collider item in Cols) {
            
            if(item.CompareTag("coin")){
                
       
                // speed grows with each coin found this frame, so later coins are pulled further:
                // at 60 fps the first moves about 17% of the way and the second about 33%.
                speed+= Time.deltaTime *10f;
                item.transform.position = Vector3.Lerp(item.transform.position, transform.position, speed);
            
            }   

            Debug.Log("Coin");
 
        }

          
    }

    /// <summary>
    /// Draws the magnet radius in the editor's scene view.
    /// </summary>
    private void OnDrawGizmos() {

        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, radius);
    }
  
}
