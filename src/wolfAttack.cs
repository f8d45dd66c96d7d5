using UnityEngine;

public class wolfAttack : MonoBehaviour
{
    Animator charAnim;
    // Start is called before the first frame update
    void Start()
    {
        charAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Plays the wake animation when the runner enters the trigger.
    /// </summary>
    void OnTriggerEnter(Collider other){
        if(other.tag == "Player"){
            charAnim.SetTrigger("wake");
        }
    }
}
