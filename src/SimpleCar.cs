/*
 * Drives a car from input axes or on-screen touch buttons: each frame it maps the vertical axis to
 * rear motor or brake torque, eases the front steer angle, and turns the wheel models. Presses
 * reported by Gesture set decaying virtual axes, which are used when the real axis is near zero.
 */
using UnityEngine;

[System.Serializable]
public class SimpleCar : MonoBehaviour {
	
	public WheelCollider rearWheel1;
	public WheelCollider rearWheel2;
	public WheelCollider frontWheel1;
	public WheelCollider frontWheel2;
	
	public Transform wheelFL;
	public Transform wheelFR;
	public Transform wheelRL;
	public Transform wheelRR;
	
	public GUITexture up;
	public GUITexture down;
	public GUITexture left;
	public GUITexture right;
	public GUITexture fire;

	public int steer_max = 20;
	public int motor_max = 40;
	public int brake_max = 100;
	public int steerSpeed = 20;
		
	private int steer = 0;        //steering [-1, 0, 1]
	private int forward = 0;      //forward throttle [0, 1]
	private int back = 0;         //braking/reversing throttle [0, 1]
	/// <summary>
	/// Goes false while braking and true again only when stopped with no input, so braking to a
	/// stop does not at once start reversing.
	/// </summary>
	private bool brakeRelease = true;
	private int motor = 0;
	private int brake = 0;
	private bool reverse = false;
	private int speed = 0;
	
	//custom input
	float axisH = 0;
	/// <summary>
	/// Virtual axes set by touch presses; Update moves each 0.1 toward zero per frame.
	/// </summary>
	float axisV = 0;
	
	public virtual void Start(){
		rigidbody.centerOfMass += new Vector3 (0, -1, 0.25f);
	}

	public virtual void OnEnable(){
		Gesture.onMouse1E += Pressed;
		Gesture.onTouchE += Pressed;
	}
	
	public virtual void OnDisable(){
		Gesture.onMouse1E -= Pressed;
		Gesture.onTouchE -= Pressed;
	}
	
	public virtual float InputGetAxis(string axis){
		float value = Input.GetAxis (axis);
		
		// Real input wins; within 0.005 of zero the touch axis is used, and any other axis name
		// yields 0.
		if (Mathf.Abs(value) <= 0.005f) {
			if(axis == "Horizontal") return axisH;
			else if(axis == "Vertical") return axisV;
			else return 0;
		} else return value;
	}
	
	public virtual void Control(object ctrl){
		if (object.Equals(ctrl, "up") || object.Equals(ctrl, "upleft") || object.Equals(ctrl, "upright")) axisV = 1;
		if (object.Equals(ctrl, "down") || object.Equals(ctrl, "downleft") || object.Equals(ctrl, "downright")) axisV = -1;
		if (object.Equals(ctrl, "left") || object.Equals(ctrl, "downleft") || object.Equals(ctrl, "upleft")) axisH = -1;
		if (object.Equals(ctrl, "right") || object.Equals(ctrl, "upright") || object.Equals(ctrl, "downright")) axisH = 1;
	}
	
	public virtual void Update(){
		// Squared speed truncated to int, so it reads zero below one unit per second.
		speed = (int)rigidbody.velocity.sqrMagnitude;
		// Casting truncates, so only a full ±1 counts; a touch axis of 1 acts for one frame, then
		// decays to 0.9 and reads as 0.
		steer = (int)InputGetAxis("Horizontal");
		
		forward = (int)Mathf.Clamp(InputGetAxis("Vertical"), 0, 1);
		// back is 1 only when Vertical is -1: the clamp gives [-1,0], the cast truncates and the
		// sign flips.
		back = -1 * (int)Mathf.Clamp(InputGetAxis("Vertical"), -1, 0);
		
		//just to make sure
		if (speed == 0 && forward == 0 && back == 0) brakeRelease = true;
		
		// Direction changes only when stopped with brakes released: back selects reverse, forward
		// selects drive.
		if (speed == 0 && brakeRelease) {
			if (back > 0) reverse = true;
			if (forward > 0) reverse = false;
		}

		if (reverse) {
			motor = -1 * back;
			brake = forward;
		}else{
			motor = forward;
			brake = back;
		}
		
		if (brake > 0) brakeRelease = false;
		
		rearWheel1.motorTorque = motor_max * motor;
		rearWheel2.motorTorque = motor_max * motor;
		
		rearWheel1.brakeTorque = brake_max * brake;
		rearWheel2.brakeTorque = brake_max * brake;
		
		
		// With no steering the angle returns toward 0 at steerSpeed degrees per second, snapping
		// to 0 within one step; otherwise it turns and is clamped to ±steer_max.
		if (steer == 0 && frontWheel1.steerAngle != 0){
			if (Mathf.Abs(frontWheel1.steerAngle) <= steerSpeed * Time.deltaTime) frontWheel1.steerAngle = 0;
			else if (frontWheel1.steerAngle > 0) frontWheel1.steerAngle -= steerSpeed * Time.deltaTime;
			else frontWheel1.steerAngle += steerSpeed * Time.deltaTime;
		}else{
			frontWheel1.steerAngle += steer * steerSpeed * Time.deltaTime;
			if (frontWheel1.steerAngle > steer_max) frontWheel1.steerAngle = steer_max;
			if (frontWheel1.steerAngle < -1 * steer_max) frontWheel1.steerAngle = -1 * steer_max;
		}
		
		frontWheel2.steerAngle = frontWheel1.steerAngle;
		
		
		Vector3 anglesFL = wheelFL.localEulerAngles;
		anglesFL.y = frontWheel1.steerAngle;
		wheelFL.localEulerAngles = anglesFL;
		
		Vector3 anglesFR = wheelFR.localEulerAngles;
		anglesFR.y = frontWheel2.steerAngle;
		wheelFR.localEulerAngles = anglesFR;
		
		// rpm × 6 is degrees per second (360/60), scaled here to this frame.
		wheelFR.Rotate(0,0,frontWheel1.rpm * -6 * Time.deltaTime);
		wheelFL.Rotate(0,0,frontWheel2.rpm * -6 * Time.deltaTime);
	
		wheelRR.Rotate(0,0,rearWheel1.rpm * -6 * Time.deltaTime);
		wheelRL.Rotate(0,0,rearWheel2.rpm * -6 * Time.deltaTime);
		
		if (axisV > 0) axisV -= 0.1f;
		if (axisV < 0) axisV += 0.1f;
		if (axisH > 0) axisH -= 0.1f;
		if (axisH < 0) axisH += 0.1f;
		
	}
	//touch
	public virtual void Pressed(Vector2 pos){
		// Corners where two button rectangles overlap are tested first, so a press there sets both
		// axes.
		axisV = axisH = 0;
		if (up.HitTest(pos) && left.HitTest(pos)) Control("upleft");
		else if (down.HitTest(pos) && right.HitTest(pos)) Control("downright");
		else if (up.HitTest(pos) && right.HitTest(pos)) Control("upright");
		else if (down.HitTest(pos) && left.HitTest(pos)) Control("downleft");
		else if (up.HitTest(pos)) Control("up");
		else if (down.HitTest(pos)) Control("down");
		else if (left.HitTest(pos)) Control("left");
		else if (right.HitTest(pos)) Control("right");
	}
	
	
	

}
