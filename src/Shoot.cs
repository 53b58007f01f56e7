/*
 * Fires a prefab when a mouse or touch press lands on the fire button, with a one-second reload
 * lock. Pressed listens to Gesture events only while enabled, and reload stays true until the
 * shoot coroutine finishes waiting.
 */
using UnityEngine;
using System.Collections;

public class Shoot : MonoBehaviour {
	
	public GUITexture fire;
	public Transform thePrefab;
	
	public UnityScript.Lang.Array missiles = new UnityScript.Lang.Array();
	
	public bool reload = false;
	
	public void OnEnable () {
		Gesture.onMouse1E += Pressed;
		Gesture.onTouchE += Pressed;
	}
	
	public void OnDisable () {
		Gesture.onMouse1E -= Pressed;
		Gesture.onTouchE -= Pressed;
	}	

	public IEnumerator shoot () {
		Instantiate(thePrefab, transform.position, transform.rotation);
		yield return new WaitForSeconds(1);
        reload = false;
	}
	
	public void Pressed(Vector2 pos) {
		if(fire.HitTest(pos) && !reload){
			reload = true;
			print("reloading");
			StartCoroutine(shoot());
		}else if(fire.HitTest(pos))
			print("Still reloading!");
		
	}
}
