/*
 * Button handlers for the end-of-run panel reload the scene, open the menu, shop or a named level,
 * and show the platform's leaderboard and achievement screens. Start copies the saved coin total
 * and the shown distance into the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class gameover : MonoBehaviour
{
	public Text coinText;
	public Text distanceText;

	public Text goCoinText;
	public Text goDistanceText;

    // Start is called before the first frame update
    void Start()
    {
		goCoinText.text = PlayerPrefs.GetInt("Coins").ToString();
		goDistanceText.text = distanceText.text;
    }

    
    void Update()
    {
    
    }

	public void playAgainBtn()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		// The reloaded scene's dialogSystem.Start reads this static flag and skips the story.
		// NextLevel clears it so the story shows.
		dialogSystem.isGamePlaying = true;
	}

	public void homeBtn()
	{
		SceneManager.LoadScene("MainMenu");
	}

	public void Shop()
	{
		SceneManager.LoadScene("shop");
	}

	public void NextLevel(string NextLvl)
	{
		Time.timeScale = 1;
		SceneManager.LoadScene(NextLvl);

		dialogSystem.isGamePlaying = false;
	}
		
	public void ShowLeaderboardBtn()
	{
		Social.ShowLeaderboardUI();
	}

	public void ShowAchievementBtn()
	{
		Social.ShowAchievementsUI();
	}
   
}
