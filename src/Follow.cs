using UnityEngine;

[System.Serializable]
public class Follow : MonoBehaviour {

	public Transform myTransform; //this is gonna be the object that will be followed

	public virtual void Update(){
		// Only rotates toward the target; this object's position never changes here.
		transform.LookAt (myTransform);
	}
}
