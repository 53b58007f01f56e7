/*
 * Acts as an anti-roll bar: each physics step it compares the two wheels' suspension travel and
 * pushes the body at each grounded wheel to reduce the difference.
 */
using UnityEngine;

[System.Serializable]
public class Antiroll_Bar : MonoBehaviour {
	
	public WheelCollider WheelL;
	public WheelCollider WheelR;
	public float AntiRoll = 5000.0f;
	
	public virtual void Update (){
		
	}
	
	public virtual void FixedUpdate() {
		WheelHit hit;
		hit = new WheelHit();
		var travelL = 1.0f;
		var travelR = 1.0f;
		
		var groundedL = WheelL.GetGroundHit(out hit);
		if (groundedL)
			travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		
		var groundedR = WheelR.GetGroundHit(out hit);
		if (groundedR)
			travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		
		// Travel runs from 0 (compressed) to 1 (extended) and stays 1 when airborne; 0.2 left and
		// 0.6 right gives -2000, lifting left and pressing right.
		var antiRollForce = (travelL - travelR) * AntiRoll;
		
		if (groundedL)
			rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce,
			                             WheelL.transform.position);
		if (groundedR)
			rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce,
			                             WheelR.transform.position);
	}
	
}
