/*
 * On each left click, a ray is cast from the main camera through the mouse position, up to 100
 * units, and a scene is loaded based on the exact name of the object hit. Names that match no
 * scene only print a message.
 */
using UnityEngine;

public class RayMenu : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 100)){
				// Every hit except an object named Viking is logged, including hits that go on to
				// load a scene.
				if(hit.transform.name != "Viking")
					print("You hit an object called "+hit.transform.name);
				
				if(hit.transform.name == "Jeep")
       			{
            		print("Loading Battle Cars!");
					Application.LoadLevel("BattleCars");
        		}
			
				if(hit.transform.name == "Jarl")
        		{
	            	print("Loading Hardware Jarl!");
	    			Application.LoadLevel("HardwareJarl");
        		}
			
				if(hit.transform.name == "Raycast")
            	{
	            	print("Loading raycasting test!");
					Application.LoadLevel("raycast");
				}
				
				if(hit.transform.name == "MMO")
            	{
	            	print("Loading MMO Controls!");
					Application.LoadLevel("MMO_DEMO");
				}
			}	
		}	
		
	}
}
