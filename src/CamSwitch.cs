/*
 * Switches the view between three camera objects by disabling all their Camera components, then
 * enabling the one chosen by number.
 */
using UnityEngine;

[System.Serializable]
public class CamSwitch : MonoBehaviour {

	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;

	public virtual void camSwap(int currentCam){
		(camera1.GetComponent(typeof(Camera)) as Camera).enabled = false;
		(camera2.GetComponent(typeof(Camera)) as Camera).enabled = false;
		(camera3.GetComponent(typeof(Camera)) as Camera).enabled = false;
		
		// Numbers 1 to 3 select a camera; any other value leaves all three disabled.
		if (currentCam == 1)(camera1.GetComponent(typeof(Camera)) as Camera).enabled = true;
		if (currentCam == 2)(camera2.GetComponent(typeof(Camera)) as Camera).enabled = true;
		if (currentCam == 3)(camera3.GetComponent(typeof(Camera)) as Camera).enabled = true;
	}
}
