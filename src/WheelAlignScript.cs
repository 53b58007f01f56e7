using UnityEngine;

[System.Serializable]
public class WheelAlignScript : MonoBehaviour {
	public WheelCollider CorrespondingCollider; // Drag the appropriate WheelCollider Component into this slot
	public GameObject SlipPrefab; // Prefab for Tyre Skidmarks, Drag the SlipPrefab here to instantiate upon slip condition detection
	public float RotationValue = 0.0f;
	
	public virtual void Update() {
		// Update wheel position and rotation from suspension travel
		var hit = new RaycastHit();
		var Position = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		// Cast from the collider centre over suspension plus radius; a hit puts the wheel one
		// radius above the contact, a miss leaves it at full droop.
		if( Physics.Raycast(Position, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius) )
			transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		else
			transform.position = Position - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler ( RotationValue, CorrespondingCollider.steerAngle, 0 );
		// rpm * 6 is degrees per second, accumulated as the wheel's spin angle.
		RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
		
		// Detect slip condition of the tyres
		var CorrespondingGroundHit = new WheelHit();	
		CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);
		
		// Above 1.5 sideways slip a skid mark is spawned on every frame the slip lasts.
		if(Mathf.Abs( CorrespondingGroundHit.sidewaysSlip ) > 1.5f ) { // Sideways slip condition detected, instantiate the slip prefab here
		if( SlipPrefab ){
			Instantiate( SlipPrefab, CorrespondingGroundHit.point, Quaternion.identity );
		}
		}
	}
}
