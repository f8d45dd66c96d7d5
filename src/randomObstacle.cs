using UnityEngine;

public class randomObstacle : MonoBehaviour
{
    public GameObject[] obstacle;
    // Start is called before the first frame update
    void Start()
    {
        // Upper bound is exclusive, so only the first three prefabs are ever picked; the array
        // needs at least three entries.
        int rand = Random.Range(0,3); 
        Instantiate(obstacle[rand],transform.position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
