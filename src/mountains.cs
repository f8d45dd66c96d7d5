using UnityEngine;

/// <summary>
/// The static Instance is never assigned here, so it stays null unless set elsewhere.
/// </summary>
public class mountains : MonoBehaviour
{
    public static mountains Instance;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
