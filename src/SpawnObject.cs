using UnityEngine;

public class SpawnObject : MonoBehaviour {
	
	public GameObject thePrefab;
	
	
	
	// Use this for initialization
	public void Start () {
		
	}
	
	/// <summary>
	/// Spawns thePrefab at this object's position and rotation.
	/// </summary>
	public void Spawn (){
		
		
  // Stick in a public variable a reference to the object you want
  // to have appear (drag the appropriate prefab onto it in the editor):
Instantiate(thePrefab,transform.position,transform.rotation);
}
	
}
