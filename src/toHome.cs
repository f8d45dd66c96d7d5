using UnityEngine;
using UnityEngine.SceneManagement;

public class tohome : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void gohome()
    {
        // The scene named "MainMenu" must be included in the build settings.
        SceneManager.LoadScene("MainMenu");
    }
}
