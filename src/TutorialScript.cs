using UnityEngine;

public class TutorialScript : MonoBehaviour
{
    /// <summary>
    /// Holds a runner reference only; there is no behaviour.
    /// </summary>
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

}
