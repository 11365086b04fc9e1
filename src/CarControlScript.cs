using UnityEngine;
using System.Collections;

[System.Serializable]
public class CarControlScript : MonoBehaviour {
public Transform PauseMenu;
public GameObject spark;
	// The Wheel Colliders
public WheelCollider wheelFL;
public WheelCollider wheelFR;
public WheelCollider wheelRL;
public WheelCollider wheelRR;

	// Wheel Meshes
public Transform wheelFLTrans;
public Transform wheelFRTrans;
public Transform wheelRLTrans;
public Transform wheelRRTrans;

	//Buttons
 public GUITexture pauseButton;
 public GUITexture Accelerator;
 public GUITexture Brake;
 public GUITexture Gear;
 public GUITexture Resume;
 public GUITexture Menu;
 public GUITexture Restart;
	
	//The Car's Especifications
public float maxTorque = 30;
private float startTime;
public string textTime;
public float decelerationSpeed = 30;
public bool brakePressed;
public float maxBrakeTorque = 500.0f;
public static float current_Speed ;
public float topSpeed = 6;

 public ContactPoint points;

public bool acceleratorPressed = false;
public static float defaultTorque ;
public static float defaultTopSpeed ;

public AudioSource EngineIdle;
	public float timeCheck;
public bool check;
public bool braked;
	public bool test =true;
	public AudioSource CarRunning;
	public AudioSource Crash;
	public void Start () {
	// A lowered center of mass makes the car less likely to roll over.
		Vector3 centerOfMass = transform.rigidbody.centerOfMass;
		centerOfMass.y = -0.05f;
		transform.rigidbody.centerOfMass = centerOfMass;
		defaultTorque= 30;
		defaultTopSpeed=40;
	}
	
	/// <summary>
	/// Only hits on a collider named "main" spawn a spark and crash sound; the spark is destroyed
	/// after 0.1 s.
	/// </summary>
	public IEnumerator OnCollisionEnter (Collision collision) {
		if(collision.contacts[0].otherCollider.name=="main"){
		ContactPoint contact = collision.contacts[0];
		Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
		Vector3 pos = contact.point;
		GameObject sparking = (GameObject)Instantiate (spark, pos, rot);
		Crash.Play();
		Debug.Log("Crashed");
		yield return new WaitForSeconds (0.1f);
		Destroy (sparking);
		}
	}

	
	public void FixedUpdate () {
		current_Speed =transform.rigidbody.velocity.magnitude;
	
		// Above topSpeed the shared pedal flag is cleared for this step, but AcceleratorScript
		// sets it again on the next touch frame.
		if(current_Speed > topSpeed)
			AcceleratorScript.acceleratorPressed =false;
		
		
		if(AcceleratorScript.acceleratorPressed && GearScript.gearPressed==false) {
		
			
			// Overwriting topSpeed here means the cap above applies only until the first forward
			// press.
			topSpeed = 500f;
		
		Debug.Log("TopSpeed 8");

			wheelRL.motorTorque = maxTorque * 1;
			wheelRR.motorTorque = maxTorque * 1;
		
		}
		else if(AcceleratorScript.acceleratorPressed&& GearScript.gearPressed) {
			// With the gear toggled, the same pedal drives the rear wheels backwards with equal
			// torque.
			wheelRL.motorTorque = maxTorque *-1;
			wheelRR.motorTorque = maxTorque * -1;
		}
		
		else if(Accelerator.enabled){
			check =true;
		}
		
		

		Deceleration();
		HandBrake();

	}
	
	
	public void Update () {
	// The idle sound starts only once, after the countdown makes the car non-kinematic while time
	// runs.
	if(transform.rigidbody.isKinematic==false && test){

		if(Time.timeScale ==1){
			EngineIdle.Play();
			test = false;
		}
	}
		
		// Engine pitch follows speed, so it is 1 at 20 m/s.
		EngineIdle.pitch = current_Speed/20;
		
		// "wheelFLTrans" is the wheel mesh that you should attach in the inspector

		// The wheels are going to Rotate on the right axis (in this case X axis)
		wheelFLTrans.Rotate(wheelFL.rpm / 60 * 360 * Time.deltaTime, 0,0);
		wheelFRTrans.Rotate(wheelFL.rpm / 60 * 360 * Time.deltaTime, 0,0);
		wheelRLTrans.Rotate(wheelFL.rpm / 60 * 360 * Time.deltaTime, 0,0);
		wheelRRTrans.Rotate(wheelFL.rpm / 60 * 360 * Time.deltaTime, 0,0);
		
		// The front wheels are going to steer on the right (corresponding) axis (in this case Y axis)
		float wheelFLSteerAngle = wheelFL.steerAngle - wheelFLTrans.localEulerAngles.z;
		Vector3 wheelFLAngles = wheelFLTrans.localEulerAngles;
		wheelFLAngles.y = wheelFLSteerAngle;
		wheelFLTrans.localEulerAngles = wheelFLAngles;
		
		
		float wheelFRSteerAngle = wheelFR.steerAngle - wheelFRTrans.localEulerAngles.z;
		Vector3 wheelFRAngles = wheelFRTrans.localEulerAngles;
		wheelFRAngles.y = wheelFRSteerAngle;
		wheelFRTrans.localEulerAngles = wheelFRAngles;
		
		
	}
	
	
	public void Deceleration(){
			// If the user isn't pressing the accelerator, we are going to decelerate our car
		if(!AcceleratorScript.acceleratorPressed){
		
			// With no pedal held, the rear wheels lose their motor torque and their brake torque
			// equals decelerationSpeed, so the car coasts to a stop.
			wheelRR.motorTorque = 0;
			wheelRL.motorTorque = 0;
			wheelRR.brakeTorque = decelerationSpeed;
			wheelRL.brakeTorque = decelerationSpeed;
		}
		else{
		
			wheelRR.brakeTorque = 0;
			wheelRL.brakeTorque = 0;
			
		}
		
		// Tilt steering: a full 1 g sideways tilt gives 25 degrees.
		wheelFL.steerAngle = 25 * Input.acceleration.x;
		wheelFR.steerAngle = 25 * Input.acceleration.x;
	}
	
	public void HandBrake (){
	
	if(current_Speed > 0){
	braked = false;
	      // Reset every step; it becomes 60, doubling rear braking, only while a touch is on the
	      // brake and the pause menu is hidden.
	      decelerationSpeed = 30;
			if(PauseMenu.active==false){
      	
      	foreach (Touch a in Input.touches){
	    	if (Brake.HitTest(a.position)){
	    		if(current_Speed > 0){
	    		decelerationSpeed = 60;
	    		braked = true;
	    		Debug.Log("Brake Applied");
	    		}
	    	}
	    	
	    	else{
	    		braked = false;
	    	}
	    }
	    
      }
    }	
     
	}
}
