using UnityEngine;

public class Spawnbutton : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
	
	public void OnGUI (){
		
		// Button sits 100 pixels in from the bottom-right corner.
		if(GUI.Button(new Rect(Screen.width - 100, Screen.height - 100, 50, 30), "FIRE!")){
			
			// Spawn is sent by name to the object called SpawnPoint2.
			GameObject.Find("SpawnPoint2").SendMessage("Spawn");
			
		}
		
	}
}
