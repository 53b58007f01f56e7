/*
 * Handles keyboard control of game speed, plus a collision chain that sets objects falling. S and
 * W step the speed by 0.5 within 0.5 to 3, P or Escape toggles a pause, and touching an object
 * named Switch acts on Block, Switch or SpawnPoint in turn.
 */
using UnityEngine;

public class Switcher : MonoBehaviour {
	
public bool paused = false;
public float timescale; 

	// Use this for initialization
	public void Start () {
		
		timescale = 1;
	}
	
	// Update is called once per frame
	public void Update () {
		
		if(Input.GetKeyDown("s") && paused==false) //SLOW
		{
			// Starting from 1, one press gives 0.5, and further presses stay clamped at 0.5.
			timescale = timescale - 0.5f;
			if(timescale<0.5f)
				timescale=0.5f;
			
			Time.timeScale = timescale;
			

		}		
		
		if(Input.GetKeyDown("w") && paused==false) //FAST
		{
			timescale = timescale + 0.5f;
			if(timescale>3)
				timescale=3; 
			
			Time.timeScale = timescale;
			

		}
		
		// Pausing sets Time.timeScale to 0 but leaves timescale as it is, so unpausing restores
		// the last chosen speed. The speed keys are ignored while paused.
		if(Input.GetKeyDown("p") || Input.GetKeyDown("escape")) //PAUSE
		{
			if(paused==false)
			{
			Time.timeScale= 0 ;
			paused=true;
			}
			else {
			Time.timeScale =timescale ;
			paused = false;
			}

		}

	}
	
	public void OnCollisionEnter (Collision col) {

		if(col.gameObject.name == "Switch") {
			Debug.Log("Hit the floor");
			
			if(!GameObject.Find("Block").gameObject.rigidbody) 
			{
			GameObject.Find("Block").SendMessage("React");
			}
			
			else if(!GameObject.Find("Switch").gameObject.rigidbody) 
			{
			GameObject.Find("Switch").gameObject.AddComponent(typeof(Rigidbody));
		
			}
			else if(!GameObject.Find("Block").gameObject.rigidbody) 
			{
			
			GameObject.Find("Block").SendMessage("React");
		
			}
			else if(GameObject.Find("Block").gameObject.rigidbody) 
			{
			
			GameObject.Find("SpawnPoint").SendMessage("Spawn");
			}

        }

    }
}
