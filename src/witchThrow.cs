using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class witchThrow : MonoBehaviour
{
    public GameObject spell;
    public bool canAttack;
    public Transform spellLocation;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Throws once, then waits 0.8 s; repeated throws start only after the runner enters the
        // trigger.
        if(canAttack){
            StartCoroutine("throwObject");
            Instantiate(spell, spellLocation.position, Quaternion.identity);
        }
    }

    IEnumerator throwObject(){
        // Cleared before the first wait so the next frame does not throw again.
        canAttack = false;
        yield return new WaitForSeconds(0.8f);
        canAttack = true;
    }
    void OnTriggerEnter(Collider other){
        if(other.gameObject.tag == "Player"){
            // A throw loop already waiting starts over from this throw instead of running twice.
            StopCoroutine("throwObject");
            canAttack = true;
        }
    }
}
