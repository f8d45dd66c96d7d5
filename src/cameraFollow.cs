/*
 * Picks the player object by the saved PlayerNum index. Each frame it eases the camera toward the
 * player plus the starting offset, and turns it slowly about the vertical axis while the player's
 * xValue is beyond ±1. Enemy reads currentPlayer from here.
 */
using UnityEngine;

public class cameraFollow : MonoBehaviour
{
    public Transform target;
    Vector3 offset;
    public float smoothing;
    public GameObject [] Player;
    public GameObject currentPlayer;
    public float directionValue;
    public Vector3 currentCamAngle;

    // Start is called before the first frame update
    void Start()
    {
        currentCamAngle = new Vector3(39f,19f,transform.position.z);
        currentPlayer = Player[PlayerPrefs.GetInt("PlayerNum")];
        offset = transform.position - currentPlayer.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        directionValue = currentPlayer.GetComponent<PlayerControl>().xValue;

        if(directionValue > 1)
        {
            transform.Rotate(Vector3.up * Time.deltaTime * 3);
        }
        else if(directionValue < -1)
        {
            transform.Rotate(Vector3.down * Time.deltaTime * 3);
        }

        Vector3 targetCampos = offset + currentPlayer.transform.position;
        // Dividing by 1.3 makes the camera follow sideways moves only partly: offset.x 0 and
        // player x 3 gives a target x of about 2.31.
        targetCampos.x = (offset.x + currentPlayer.transform.position.x)/1.3f;
        // The blend factor is smoothing times deltaTime: smoothing 5 at 60 fps closes about 8% of
        // the gap each frame.
        transform.position = Vector3.Lerp(transform.position , targetCampos , smoothing * Time.deltaTime);
    }
    
}
