using UnityEngine;
using UnityEngine.UI;

public class AlphaChange : MonoBehaviour {

    public Image myimage;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Alpha drops by 0.01 per frame, so the speed depends on frame rate; at 60 fps a full fade
        // takes about 1.7 s. The value is not clamped and keeps falling below zero.
        myimage.color = new Color(myimage.color.r, myimage.color.g, myimage.color.b, myimage.color.a - 0.01f);
	}
}
