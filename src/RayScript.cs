using UnityEngine;

public class RayScript : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 100))
			if(hit.transform.tag == "clickable")
			{
				print("You hit an object");
				
				// Assumes every object tagged "clickable" carries an EnemyScript.
				EnemyScript enemyScript = (EnemyScript)hit.transform.GetComponent( typeof(EnemyScript) );
				
				// Two clicks bring the count to zero, and EnemyScript acts on it in its own
				// Update.
				enemyScript.numberofClicks -=1;
				
			}
		
		}
	
	}
}
