/*
 * Moves an enemy forward while the chosen player, read from the main camera's cameraFollow, is
 * within 120 units along z and the game is not over. Touching the player's trigger starts the
 * attack, and the physical collision that follows stops the enemy and ends the game.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    // Start is called before the first frame update
    Animator anim;

    public float runspeed;
    bool hit;

    GameObject Player;
    
    void Start()
    {
        anim = GetComponent<Animator>();
        Player = Camera.main.GetComponent<cameraFollow>().currentPlayer;
    }

    // Update is called once per frame
    void Update()
    {
        if(!GameManager.Instance.gameOver)
        {
            if(Mathf.Abs(transform.position.z - Player.transform.position.z) < 120)
            {
                anim.SetTrigger("walk");
                transform.Translate(Vector3.forward * runspeed * Time.deltaTime);
            }
        }
    }

    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == "Player" && !hit)
        {
          
            // A solid collider lets the next contact reach OnCollisionEnter. Once hit is set,
            // later trigger touches are ignored.
            GetComponent<SphereCollider>().isTrigger = false;
            anim.SetTrigger("attack");
          
        }    
    }

    private void OnCollisionEnter(Collision collision){
        if(collision.gameObject.tag == "Player")
        {
            hit = true;

            runspeed = 0;
            GameManager.Instance.gameOver = true;

      
        }
    }




}
