/*
 * Runs a level's intro story. When play isn't flagged, it hides the HUD, freezes time and types
 * each sentence letter by letter. The continue button moves to the next sentence, and the play
 * button, shown after the last one, restarts time and brings the HUD back. A progress slider
 * tracks distanceMoved against levelCompleteDistance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class dialogSystem : MonoBehaviour
{
    public Text text;
    public string[] sentence;
    public int arrayNumber;
    public GameObject playgame;
    public float displayTime;
    public GameObject continueBtn;
    public GameObject DialogueStory;

    public GameObject progress;
    public Slider pgr;
    public distance disttemp;

    // Level complete
    public GameObject logoo;
    public GameObject Coin;

    /// <summary>
    /// This flag is static, so it survives scene loads. The game-over panel and the InfiniteRun
    /// scene set it to skip the story.
    /// </summary>
    public static bool isGamePlaying = false;
    // Start is called before the first frame update
    void Start()
    {
        // Set up progress bar
        pgr.maxValue = disttemp.levelCompleteDistance;
        pgr.value = 0;

        Debug.Log(SceneManager.GetActiveScene().name);

        if(SceneManager.GetActiveScene().name == "InfiniteRun")
        {
            isGamePlaying = true;
        }

        if(isGamePlaying)
        {
            PlayerControl.gameStarted = true;
            DialogueStory.SetActive(false);
            logoo.SetActive(false);
        }
        else
        {
            progress.SetActive(false);
            Coin.SetActive(false);
            disttemp.coinText.enabled = false;
            disttemp.levelname.enabled = false;
            disttemp.distanceText.enabled = false;

            PlayerControl.gameStarted = false;
            // With time frozen, displayWord must wait in real time, since scaled waits would never
            // end.
            Time.timeScale = 0f;
            StartCoroutine("displayWord");
        }
    }

    // Update is called once per frame
    void Update()
    {
        pgr.value = disttemp.distanceMoved;

        // A sentence is finished once the whole of it is on screen. The last one offers the play
        // button instead of continue.
        if(text.text == sentence[arrayNumber])
        {
            if(arrayNumber < sentence.Length - 1)
            {
                continueBtn.SetActive(true);
            }
            else
            {
                playgame.SetActive(true);
            }
            
        }
    }

    IEnumerator displayWord()
    {
        foreach(char letter in sentence[arrayNumber].ToCharArray())
        {
            text.text += letter;
            yield return new WaitForSecondsRealtime(displayTime);
        }
    }

    public void buttonPressed()
    {
        continueBtn.SetActive(false);
        if(arrayNumber < sentence.Length - 1)
        {
            arrayNumber += 1;
            // The text must be cleared first, because Update compares the whole text with the new
            // sentence.
            text.text = string.Empty;
            StartCoroutine("displayWord");
        } else
        {
            logoo.SetActive(false);
        }
    }

    public void PlayGameFromDialog()
    {
        // This undoes the frozen setup from Start's else branch.
        Time.timeScale = 1f;
        DialogueStory.SetActive(false);
        PlayerControl.gameStarted = true;
        progress.SetActive(true);

        disttemp.coinText.enabled = true;
        disttemp.levelname.enabled = true;
        disttemp.distanceText.enabled = true;

        logoo.SetActive(false);
        Coin.SetActive(true);
    }
}
