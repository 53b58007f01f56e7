/*
 * Drives one car from keyboard axes or on-screen touch buttons, counts its lives from missile
 * hits, and runs the pause and game-over menus. Axis checks in FixedUpdate and Gesture events
 * routed through Pressed both call Control, which pushes the body and sets the steer direction.
 * FixedUpdate then eases the front wheels toward that direction, spins the wheel meshes and clears
 * steer for the next step. OnCollisionEnter lowers LIVES, the LIVES switch updates indicators and
 * smoke, and at -1 it calls GameOver, which sets the flag OnGUI reads.
 */
using UnityEngine;

[System.Serializable]
public class CarControl : MonoBehaviour
{
	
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

public MeshRenderer life1;

public MeshRenderer life2;

public MeshRenderer life3;

public TextMesh Player1;
public TextMesh Player2;

public int steer_max = 20;

public int motor_max = 40;

public int brake_max = 100;

public int steerSpeed = 20;

/// <summary>
/// Steering direction of -1, 0 or 1, set by Control and cleared each physics step, so turning lasts
/// only while input keeps arriving.
/// </summary>
private int steer;

private int forward;

private int back;

private bool brakeRelease;

private int motor;

private int brake;

private bool reverse;

private int speed;

/// <summary>
/// Fallback that InputGetAxis returns when the real horizontal axis reads near zero; axisV does the
/// same for vertical.
/// </summary>
private float axisH;

private float axisV;

public Transform controlObject;

/// <summary>
/// Each missile hit lowers this by one, and FixedUpdate's switch handles the values 3 down to -1.
/// </summary>
private int LIVES = 3;

private bool gameisover;

private bool pause;

public virtual void Start () 
{
	//This section changes the orientation of the device
	Time.timeScale = 1;
	Debug.Log("Switching to Portrait Mode");
	iPhoneSettings.screenOrientation = iPhoneScreenOrientation.Portrait;
	// A lower centre of mass makes the body less prone to rolling over.
	controlObject.rigidbody.centerOfMass = new Vector3(0,-0.05f,0);
}

public virtual void Update()
{
	// Update still runs at timeScale 0, so Escape can resume the game after FixedUpdate has
	// stopped.
	if (Input.GetKeyUp(KeyCode.Escape) && pause)
	{
		Time.timeScale = 1;
		pause = false;
	}
	else if (Input.GetKeyUp(KeyCode.Escape) && !pause)
	{
		pause = true;
		Time.timeScale = 0;
	}
}

public virtual void FixedUpdate() 
{
	
	if  ((InputGetAxis("Horizontal") < 0)) Control("left");
	if  ((InputGetAxis("Horizontal") > 0)) Control("right"); 
	if  ((InputGetAxis("Vertical") > 0)) Control("up");
	if  ((InputGetAxis("Vertical") < 0)) Control("down");  
	// Squared speed truncated to int, which feeds the wheel spin below.
	speed = (int)rigidbody.velocity.sqrMagnitude;

	// Automatic steer wheels back to normal
	if ((steer == 0) && (frontWheel1.steerAngle != 0))
	{
		 // With steerSpeed 20 and a 0.02 s step, the angle moves 0.4 degrees per step; a remainder
		 // of 0.4 or less snaps to 0, so it never overshoots.
		 if (Mathf.Abs(frontWheel1.steerAngle) <= (steerSpeed * Time.deltaTime)) frontWheel1.steerAngle = 0; 
		 else if ((frontWheel1.steerAngle > 0)) frontWheel1.steerAngle -= steerSpeed * Time.deltaTime; 
		 else frontWheel1.steerAngle += steerSpeed * Time.deltaTime;
	} else {
		// Calculate steer wheels angle (only front) this takes time to want to move because the wheels can't move instantaniously
		frontWheel1.steerAngle += steer * steerSpeed * Time.deltaTime;
		// With steer_max 20, the front angle stays within -20 to 20 degrees.
		if (frontWheel1.steerAngle > steer_max) frontWheel1.steerAngle = steer_max; 
		if (frontWheel1.steerAngle < -steer_max) frontWheel1.steerAngle = -steer_max;
	}
	

	// steer wheels
	frontWheel2.steerAngle = frontWheel1.steerAngle;
	
		// Vector3 is a struct, so the angles are copied, changed and assigned back.
		Vector3 anglesFL = wheelFL.localEulerAngles; anglesFL.y = frontWheel1.steerAngle; wheelFL.localEulerAngles = anglesFL;
		Vector3 anglesFR = wheelFR.localEulerAngles; anglesFR.y = frontWheel2.steerAngle; wheelFR.localEulerAngles = anglesFR;

	// rotate wheels - Specials wheels (for this little car)
	speed *=3;
	// A squared speed of 10 becomes 30, which gives 30 * -6 * 0.02 = -3.6 degrees of spin per
	// step.
	wheelFR.Rotate(0,0, speed * -6 * Time.deltaTime);
	wheelFL.Rotate(0,0, speed * -6 * Time.deltaTime);
	wheelRR.Rotate(0,0, speed * -6 * Time.deltaTime);
	wheelRL.Rotate(0,0, speed * -6 * Time.deltaTime);

	steer=0;
// Cande of lives
switch(LIVES)
	{
	// Full lives show all three indicators and no smoke.
	case 3:

		life1.enabled = true;
		life2.enabled = true;
		life3.enabled = true;
		
		((ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter))).particleEmitter.emit = false;


        break;

	case 2:
	
		life1.enabled = true;
		life2.enabled = true;
		life3.enabled = false;


		((ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter))).particleEmitter.emit = false;



        break;

	// The last life starts the smoke.
	case 1:
	
		life1.enabled = true;
		life2.enabled = false;
		life3.enabled = false;


		((ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter))).particleEmitter.emit = true;


        break;

	// Heavier smoke of 3 to 6 particles.
	case 0:
	
		life1.enabled = false;
		life2.enabled = false;
		life3.enabled = false;
		

		((ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter))).particleEmitter.emit = true;

		((ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter))).particleEmitter.maxEmission = 6;
		((ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter))).particleEmitter.minEmission = 3;
		((ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter))).particleEmitter.maxSize = 2;

        break;

	// Dense smoke of 25 particles, then the game-over state.
	case -1:
	
		((ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter))).particleEmitter.emit = true;

		((ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter))).particleEmitter.maxEmission = 25;
		((ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter))).particleEmitter.minEmission = 25;
		((ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter))).particleEmitter.maxSize = 2;

		GameOver();

        break;



 	}
	
}


public virtual void OnEnable () 
{
	// Matched by OnDisable, so Pressed stops firing once the component is disabled.
	Gesture.onMouse1E+= Pressed ;
	Gesture.onTouchE += Pressed ;

}

public virtual void OnDisable () 
{
	Gesture.onMouse1E -= Pressed ;
	Gesture.onTouchE -= Pressed ;
}



public virtual void Control (object ctrl) 
{
	// Stays zero for "left" and "right", so steering adds no force.
	Vector3 v = transform.forward * 0;

		speed = (int)rigidbody.velocity.sqrMagnitude;
		// "up" pushes along negative forward and "down" along positive, with 15000 each.
		if(Equals((ctrl),"up"))  //motor  
		{ v = transform.forward * -15000;}
	
		if(Equals((ctrl),"down")) {  v = transform.forward *  15000; }

		speed = Mathf.Clamp(speed + steerSpeed, 0, steer_max * 5);
	


		if(Equals((ctrl),"left")) {  steer = -1; }
		if(Equals((ctrl),"right")) steer=1;
	

	controlObject.rigidbody.AddForce(v);
}

public virtual float InputGetAxis (string axis) 
{
float value = Input.GetAxis(axis);
	// A reading of 0.003 falls inside the 0.005 dead zone and returns axisH for "Horizontal";
	// unknown axes return 0.
	return (Mathf.Abs(value)<=0.005f) ? (((Equals(axis,"Horizontal")) ? axisH : ((Equals(axis,"Vertical")) ? axisV : 0))) : value;
  

}

public virtual void Pressed (Vector2 pos) 
{
	// Each button is tested on its own, so a point inside overlapping buttons triggers all of
	// them.
	if (up.HitTest(pos)) Control("up");
	if (down.HitTest(pos)) Control("down");
	if (left.HitTest(pos)) Control("left");
	if (right.HitTest(pos)) Control("right");
}

// Carrefull with prefab spelling ("Missile(Clone)")
public virtual void OnCollisionEnter (Collision col) 
{
	// Instantiated prefabs carry the "(Clone)" suffix; other colliders are only logged.
	if (col.gameObject.name == "Missile(Clone)") LIVES--;
	else print("not missile but" + col.gameObject.name);
}

public virtual void OnGUI()
{
// w is the button height and h the width; on a 480x320 screen, Back to Menu sits at x 110 and
// Restart at x 240, both at y 143.
int w = 35, h = 130;

if (pause)
{
	
	if(GUI.Button(new Rect((Screen.width/2) -h,(Screen.height/2) - (w/2),h,w),"Back to Menu"))
		Application.LoadLevel("MainMenu");
	
	// Start puts Time.timeScale back to 1 after the reload, undoing the pause.
	if (GUI.Button(new Rect((Screen.width/2),(Screen.height/2) - (w/2),h,w),"Restart"))
		Application.LoadLevel("BattleCars");
	
	if(GUI.Button(new Rect((Screen.width/2) - (h/2),Screen.height/2-(w*1.5f),h,w),"Resume"))
	{
		Time.timeScale = 1;
		pause = false;
	}

}
if (gameisover)
{
	w = 35; h = 130;
	
	if(GUI.Button(new Rect((Screen.width/2) -h,(Screen.height/2) - (w/2),h,w),"Back to Menu"))
		Application.LoadLevel("MainMenu");
	
	if (GUI.Button(new Rect((Screen.width/2),(Screen.height/2) - (w/2),h,w),"Play again"))
		Application.LoadLevel("BattleCars");
}


}

public virtual void GameOver()
{
	//Destroy the controls on the screen
	Destroy(GameObject.Find("P1 Controls"));
	Destroy(GameObject.Find("P2 Controls"));

	//detach the last strings
	Player1.transform.DetachChildren();
	Player2.transform.DetachChildren();

	gameisover = true;
	Player1.transform.position = new Vector3(-30,12,-10);

	Player1.text = "Player 1 wins!";
	Player2.text = "Player 2 looses!";

	// GameOver runs on the car that ran out of lives, so this car's name decides the loser.
	if (controlObject.name == "Player 1")
	{
	Player1.text = "Player 1 looses!";
	Player2.text = "Player 2 wins!";

	}
	Player1.fontSize = 25;

	Player2.transform.position = new Vector3(30,12,2);
	Player2.fontSize = 25;


}

}
