/*
 * When numberofClicks drops to zero or below, the shape plays an explosion if one is set, moves to
 * a random spot and resets the count to 2. A coroutine hides the renderer for respawnWaitTime
 * seconds, then shows it with a random shapeColor.
 */
using UnityEngine;
using System.Collections;

public class OnClickScript : MonoBehaviour {
	
	public Color[] shapeColor;
	public int numberofClicks;
	
	public float respawnWaitTime;
	public Transform explosion;
	
	// Use this for initialization
	public void Start () {
	
		numberofClicks=2;
		respawnWaitTime =2;
	}
	
	// Update is called once per frame
	public void Update () {
		
		if(numberofClicks <=0)
		{
			
			if(explosion)
				Instantiate(explosion,transform.position, transform.rotation);
			
			// Integer Random.Range excludes its max, so x and y each land on a whole number from
			// -5 to 4.
			Vector3 randomspawn = new Vector3(Random.Range(-5,5), Random.Range(-5,5), 0);
			transform.position = randomspawn;
			
			numberofClicks=2;
		}
	
	}
	
	public IEnumerator RespawnWaitTime () {
		
		renderer.enabled = false;
		
		yield return new WaitForSeconds ( respawnWaitTime );
		
		RandomColor();
		renderer.enabled = true;
	}
	
	public void RandomColor(){
		
		if(shapeColor.Length > 0)	
		{
			int randomColor = Random.Range(0, shapeColor.Length);
			renderer.material.color = shapeColor[randomColor];
		
		}
	}
}
