using UnityEngine;
using UnityEngine.SceneManagement;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.UI;

/// <summary>
/// Main menu: builds a preview of the selected runner, signs in to Play Games, and loads the other
/// scenes.
/// </summary>
public class mainmenu : MonoBehaviour {

	public GameObject modeSelections;
	public GameObject[] Current_Player;
	private int player_selection;
	public GameObject playerpos;
	public GameObject waitPanel;
	int tempScore;
	public GameObject errorPanel;
	public GameObject tokenInfo;
	public Text waitPanelText;
	GameObject tempplayer;
	// The menu kept from the last visit to the main menu.
	static mainmenu kept;


	// Use this for initialization
	void Start () {
		// Resets time scale, since the tutorial and the end of the tutorial leave it at 0.
		Time.timeScale = 1;
		player_selection = PlayerPrefs.GetInt("PlayerNum");
		CreatePlayer();
		// Kept across scene loads, so anything it creates and its sign-in state carry into later
		// scenes. The one kept from an earlier visit gives way to this one.
		if(kept != null){
			Destroy(kept.gameObject);
		}
		kept = this;
		DontDestroyOnLoad(this.gameObject);

        // Select the PlayGames platform as our social platform implementation
         PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .RequestEmail()
            .Build();
         // this sets the client (in this case it sets the Play Games client)
         // as the platform behind all calls to the static "Social" interface
         PlayGamesPlatform.InitializeInstance(config);
         // Makes Play Games the platform behind the static Social calls used for the leaderboard
         // and achievements buttons.
         PlayGamesPlatform.Activate();
         SignInWithPlayGames();
	}

	public void SignInWithPlayGames(){

        // Authenticate and call the callback supplied with a success boolean
        Social.localUser.Authenticate(success =>{
            // Both outcomes just return; a failed sign-in shows nothing, and GPSretry calls this
            // again.
            if (!success){
                /* The player is not signed in */
                return;
            }
			return;
        });
    }

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		tempScore = PlayerPrefs.GetInt("Score");
	}

	public void PlayGame(){
		SceneManager.LoadScene("ENVIRONEMNT SCENE2");
	}

	public void PlayBtn(){
		// The tutorial key is 0 until PlayerControl sets it to 1, so first-time players always go
		// to the tutorial before the mode choice.
		if(PlayerPrefs.GetInt("TutorialLevel")==0)
		{
			SceneManager.LoadScene("Tutorial");
		}
		else
		{
			modeSelections.SetActive(true);
		}
		
	}
	public void CloseModeBtn(){
		modeSelections.SetActive(false);
		// Builds a new preview each time the mode panel closes.
		CreatePlayer();
	}

	public void ShopBtn(){
		SceneManager.LoadScene("Shop");
	}

	public void ShowLeaderboardBtn(){
		Social.ShowLeaderboardUI();
	}

	public void ShowAchievementBtn(){
		Social.ShowAchievementsUI();
	}

	public void PowerShop(){
		SceneManager.LoadScene("PowerUpShop");
	}

	/// <summary>
	/// The button supplies the scene name directly, so it must match a scene in the build.
	/// </summary>
	public void StoryLevelBtn(string levelNum){
		SceneManager.LoadScene(levelNum);
	}

	public void StoryMode(){
		SceneManager.LoadScene("LevelSelection");
	}

	public void Infinitemode(){
		SceneManager.LoadScene("InfiniteRun");	
	}
	
	public void Home(){
		SceneManager.LoadScene("MainMenu");
	}
	public void Destroyplay()
	{
		Destroy(tempplayer);
	}

	public void GPSretry()
	{
		waitPanel.SetActive(false);
		SignInWithPlayGames();
	}

	public void GPSclose()
	{
		waitPanel.SetActive(false);
	}

	public void TokenInfoActive()
	{
		tokenInfo.SetActive(true);
		Destroy(tempplayer);
	}

	public void TokenInfoInActive()
	{
		tokenInfo.SetActive(false);
		CreatePlayer();
	}
	public void CreatePlayer(){
		// Fixed rotation to angle the preview toward the camera.
		tempplayer = Instantiate(Current_Player[player_selection], playerpos.transform.position, Quaternion.Euler(new Vector3(3.839f, -109.905f, -1.389f)));
	}
}
