/*
 * Component whose Start and Update methods do nothing.
 */
using UnityEngine;

[System.Serializable]
public class FPS_Android : MonoBehaviour { 
	
	public virtual void Start(){
		
	}
	
	public virtual void Update(){
		
	}

}
