using UnityEngine;

public class Roll : MonoBehaviour {

public float speed = 10f;
	
	// Update is called once per frame
	public void Update () {
	
		Vector3 moveDir = Vector3.zero;
 
    moveDir.x = -Input.acceleration.z;
    moveDir.z = Input.acceleration.x;
 
    // Normalising only above length 1 lets small tilts give slower motion.
    if (moveDir.sqrMagnitude > 1)
       moveDir.Normalize();
 
    // Scaling by deltaTime makes speed units per second, independent of frame rate.
    moveDir *= Time.deltaTime;
     
    // Move object
    transform.Translate (moveDir *speed);
	}
}
