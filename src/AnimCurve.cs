using UnityEngine;

public class AnimCurve : MonoBehaviour
{
    [Header("Animation Curve")]
    public AnimationCurve MyAnimCurve;
    public AnimationCurve fory;
    public Vector3 MyPOs;
    public Vector3 FinalPos;

    public float Xpos;
    public float Ypos;

    [Header("Multiplier")]
    public int mul;


    void Awake()
    {
        // PingPong before the curve's first key and after its last, so the movement keeps swinging.
        MyAnimCurve.preWrapMode = WrapMode.PingPong;
        MyAnimCurve.postWrapMode = WrapMode.PingPong;
        MyPOs = transform.position;
        FinalPos = Vector3.one;

    }
	
    // Use this for initialization
	void Start ()
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        Xpos = MyAnimCurve.Evaluate(Time.time);
        Ypos = fory.Evaluate(Time.time);
        // The offset is the curve value times mul around the position taken in Awake. A value of
        // 0.5 with mul 2 shifts the object by 1 unit.
        transform.position = new Vector3(MyPOs.x + (Xpos * mul), MyPOs.y + (Ypos * mul), MyPOs.z);
    }
}
