/*
 * Streams the endless track. A coroutine keeps placing random set1 pieces one gap further ahead,
 * adding a floating island with each piece on level 2. Update removes the oldest pieces each time
 * the chosen runner passes a destroy point, which then moves ahead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class groundSpawn : MonoBehaviour {

	public Transform startPos;
	public Vector3 newPos;
	public float diff;
	
	public Transform firstPos;
	public Transform secondPos;
	public Vector3 diffPos;
	
	private int previousNum;
	public int platformLength;
	private int NoOfSpawn;
	
	public GameObject[] set1;
	public GameObject[] floatingisland;
	private float timespace;
	private bool canSpawn = true;
	public List<GameObject> objectToDestroy;
	public Transform destroyPoint;
	public Transform[] Player;
	private int player_selection;
	private float objdist;
	public List<GameObject> floatDest;
	[SerializeField] private int Levelnum;
	bool spawnfirst = true;
	int d;

	// Use this for initialization
	void Start () {
		player_selection = PlayerPrefs.GetInt("PlayerNum");
		newPos = startPos.position;
		diffPos = secondPos.position - firstPos.position;
		// The starting gap between the runner and the destroy point. Each time the point is
		// passed, it jumps this far forward, so with 40 units, removals happen every 40 units of
		// travel.
		objdist = destroyPoint.position.z - Player[player_selection].position.z;
		StartCoroutine(spawnGround());
	}

	// Update is called once per frame
	void Update () {
		// Both lists must hold an entry here or the indexing throws. Pieces are destroyed after 3
		// s and islands after 1 s.
		if(Player[player_selection].position.z > destroyPoint.position.z){
			Destroy(objectToDestroy[0], 3);
			objectToDestroy.RemoveAt(0);
			if(Levelnum ==2)
			{
				Destroy(floatDest[0],1);
				floatDest.RemoveAt(0);
			}
			destroyPoint.position = new Vector3(destroyPoint.position.x,destroyPoint.position.y,destroyPoint.position.z + objdist);
		}
	}

	IEnumerator spawnGround(){
		while(canSpawn){
			// timespace starts at 0, so the first piece arrives on the next frame. It then becomes
			// 1 and grows by 0.1 per spawn, giving waits of 0, 1.1, 1.2 and so on, so the pieces
			// come further apart over time.
			yield return new WaitForSeconds(timespace);
			newPos += diffPos;
			if(Levelnum == 2)
			{
				floatDest.Add(Instantiate(floatingisland[Random.Range(0,floatingisland.Length)], newPos, Quaternion.identity));
			}
			GameObject obj = Instantiate(set1[Random.Range(0,set1.Length)], newPos, Quaternion.identity);
			d= d + 12;
			Debug.Log(d);
			if(spawnfirst)
			{
				timespace = 1;
				spawnfirst = false;
			}
			timespace = timespace + 0.1f;
			objectToDestroy.Add(obj);
		}
	}
}
