/*
 * Loads the MainMenu scene whenever homeBtn is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainMenu : MonoBehaviour
{

    public void homeBtn()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
