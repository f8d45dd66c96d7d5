using UnityEngine;

public class buttonMove : MonoBehaviour
{
    public bool LeftMove;
    public bool RightMove;

    Vector2 temppos;

    RectTransform MyRectTransform;

    // Use this for initialization
    void Start ()
    {
        // Start runs after Awake, so MyRectTransform is null before then.
        MyRectTransform = GetComponent<RectTransform>();
    }
	
	// Update is called once per frame
	void Update ()
    {
		if(LeftMove)
        {

        }

        if (RightMove)
        {

        }

    }

    public void Right(bool lefte)
    {

    }

    public void Left(bool righte)
    {


    }


}
