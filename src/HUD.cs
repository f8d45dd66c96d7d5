using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scene-navigation handlers for UI buttons; each call replaces the current scene by its build
/// name.
/// </summary>
public class HUD : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    public void GoToLevelList()
    {
        // LevelList
        SceneManager.LoadScene("LevelList");
    }

    public void GoToMainMenu()
    {
        SceneManager.LoadScene("MainMenu1");
    }

    public void GoToShop()
    {
        SceneManager.LoadScene("shop");
    }

    /// <summary>
    /// LevelName must match a scene added to the build settings, or loading fails.
    /// </summary>
    public void GoToLevel(string LevelName)
    {
        SceneManager.LoadScene(LevelName);
    }

}
