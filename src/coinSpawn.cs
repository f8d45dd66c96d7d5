using UnityEngine;

public class coinSpawn : MonoBehaviour
{
    public GameObject[] coins;


    // Start is called before the first frame update
    void Start()
    {
        // Range(0,3) returns 0, 1 or 2, so a coin appears at about one in three spawn points.
        if(Random.Range(0,3) == 1)
        {
            // Y uses the local position while x and z are world values.
            Instantiate(coins[Random.Range(0, coins.Length)], new Vector3(transform.position.x, transform.localPosition.y, transform.position.z), Quaternion.identity);

            Debug.Log("y: "+transform.position.y+" 10: "+(transform.position.y - 10));
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
