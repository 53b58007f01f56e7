/*
 * Swaps in downTexture, waits one second, then adds a Rigidbody so physics takes over.
 */
using UnityEngine;
using System.Collections;

public class Reactor : MonoBehaviour {
	
	public Texture2D downTexture;
	
	public IEnumerator React ()
	{
		
		renderer.material.mainTexture = downTexture;
		
		yield return new WaitForSeconds(1);
		
		
		gameObject.AddComponent(typeof(Rigidbody));
		
	}
		
}
