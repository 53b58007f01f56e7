/*
 * On-screen left control: mouse down sets the shared HjarlMove.MOVE to 1, and mouse up sets it to
 * 0, logging each change. Wait, when started as a coroutine, clears MOVE after half a second and
 * sets Waiting meanwhile.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JarlControlLeft : MonoBehaviour
{
       public bool Waiting    = false;
       public void OnGUI() {
            
}
               	public IEnumerator  Wait() {
	  	Waiting   = true;
		yield return new WaitForSeconds (0.5f);
		HjarlMove.MOVE   = 0;
		Waiting   = false;
	}
           public void OnMouseDown() {
                        if ((HjarlMove.MOVE   != -1))
            {
                                Debug.Log("clicked left");
                    }
        
        HjarlMove.MOVE   = 1;
           }
         public void OnMouseUp() {
                        if ((HjarlMove.MOVE   == 1))
            {
                                                                Debug.Log("unclicked left");
                    }
        HjarlMove.MOVE   = 0;
           }
}
