/*
 * Menu actions that each hand an address to the system to open outside the game: a social share
 * page for the game's store listing, the store rating page, a text message prefilled with the
 * listing, and the game's social page.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharingScript : MonoBehaviour {

	public void ShareOnFacebook(){
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.runnergame");
	}

	public void RateAndReview(){
		// The market scheme opens the Android store app directly instead of a browser.
		Application.OpenURL("market://details?id=com.example.runnergame");
	}

	public void InviteFriends(){
		Application.OpenURL("sms:?body=https://play.google.com/store/apps/details?id=com.example.runnergame");
	}

	public void LikeOnFacebook(){
		Application.OpenURL("https://www.facebook.com/ExampleRunnerGamePage/");
	}
}
