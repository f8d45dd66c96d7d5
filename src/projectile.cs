 /*
  * Adds a forward impulse of speed every frame, so the object keeps accelerating, and schedules
  * its own removal three seconds out.
  */
 using UnityEngine;

 public class projectile: MonoBehaviour {
 
     public  float speed;

     private  Rigidbody rb;

     void Start() {
      
          rb = GetComponent<Rigidbody>();
     }

     void Update() {
     
          rb.AddForce(Vector3.forward * speed, ForceMode.Impulse);
          Destroy(this.gameObject, 3f);
     
     }
}
