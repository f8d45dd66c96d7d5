using UnityEngine;
using UnityEngine.UI;

public class SharingScript : MonoBehaviour {

	public void ShareOnFacebook(){

	}

	public void RateAndReview(){
		Application.OpenURL("market://details?id=com.example.runnergame");
	}

	public void InviteFriends(){
	}

	public void LikeOnFacebook(){
		Application.OpenURL("https://www.facebook.com/ExampleRunnerGamePage/");
	}
}
