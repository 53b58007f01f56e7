/*
 * Hides a shape once its click count reaches zero: Update spawns the explosion, moves the shape to
 * a random spot and starts the coroutine. The coroutine hides the renderer for respawnWaitTime
 * seconds, then shows it again in a random colour from shapeColor.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyScript : MonoBehaviour {
	public Color[] shapeColor;
	public int numberofClicks;
	public float respawnWaitTime;
	public Transform explosion;
    public void Start()
    {
		numberofClicks = 2;
		respawnWaitTime = 2.0f;
    }



    public void Update()
    {
	if(numberofClicks <= 0)
	{
		if(explosion)Instantiate(explosion,transform.position,transform.rotation);
		Vector3 newPos = new Vector3(Random.Range(-5,5),Random.Range(-5,5),0);
		StartCoroutine(RespawnWaitTime());
		transform.position = newPos;
		numberofClicks = 2;
	}
    }
	
	
	public IEnumerator RespawnWaitTime()
	{
		renderer.enabled = false;
         yield return new WaitForSeconds(respawnWaitTime);
         RandomColor();
		 renderer.enabled = true;
	}
	
	public void RandomColor()
	{
		if(shapeColor.Length > 0)
		{
			int randomNumber = Random.Range(0,shapeColor.Length);
			renderer.material.color = shapeColor[randomNumber];
		}
	}

}
