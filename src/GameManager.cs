using UnityEngine;

/// <summary>
/// Keeps the first instance as the shared one; later instances do not replace it.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public bool gameOver = false;
    
    // Start is called before the first frame update
     void Start()
    {
        	// Instance is static and outlives scene loads, so a stale reference from an earlier
        	// scene blocks this assignment.
        	if (Instance == null){
				Instance = this;
			}
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
