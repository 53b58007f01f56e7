/*
 * On-screen right control: mouse down over the object sets HjarlMove.MOVE to -1, and mouse up sets
 * it to 0, logging only when the value actually changes.
 */
using UnityEngine;

[System.Serializable]
public class JarlControlRight : MonoBehaviour
{
       public void OnGUI() {
                                            }
           public void OnMouseDown() {
                        if ((HjarlMove.MOVE   != -1))
            {
                                Debug.Log("clicked right");
                    }
        HjarlMove.MOVE   = -1;
           }
         public void OnMouseUp() {
                        if ((HjarlMove.MOVE   == -1))
            {
                                                                Debug.Log("unclicked right");
                    }
        HjarlMove.MOVE   = 0;
           }
}
