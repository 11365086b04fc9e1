/*
 * Runs the pre-race countdown and the time-up menu. Once MainMenuScript.playClicked is set,
 * RunCountDown accumulates lastUpdated and shows 3, 2, 1, GO, holding the car kinematic until GO.
 * Update also polls touches on the time-up buttons: one returns to level 0, the other resets the
 * HUD, car pose, clocks and countdown for a new run.
 */
using UnityEngine;

[System.Serializable]
public class CountDown : MonoBehaviour {
	
	public Transform car;
	public float startTime;
	
	/// <summary>
	/// Seconds since the countdown began. It keeps growing past 6, so later frames match no branch
	/// and leave the text alone.
	/// </summary>
	public static float lastUpdated = 0;
	public float elapsedTime;
	public GUITexture TimeGraphics;
	public GUIText timeText;
	
	public Transform TimeUpMenu;
	
	public GUITexture Pause;
	public GUITexture Gear;
	public GUITexture Accelerator;
	public GUITexture Brake;  

	public GUITexture CameraView;

	public GUITexture MenuTimeUp;
	public GUIText score;
	
	public GUITexture RestartTimeUp;
public Camera MainCamera;
public Camera MenuCamera;
public Transform MainMenuItems;
	/// <summary>
	/// Lets EngineStart play once per countdown. Start sets it true, and the first frame of the "3"
	/// window clears it.
	/// </summary>
	public static bool check;
	public Transform speedo;
	
	 public GameObject clock1;
	 public GameObject clock2;
	 public GameObject clock3;
	 public GameObject clock4;
	 public GameObject clock5;
	 public GameObject clock6;
	 public GameObject clock7;
	 public GameObject clock8;
	 public GameObject clock9;
	
	public AudioSource EngineStart;
	
	public Transform timeUpMenu;

	public GUIText timer1;
	public GUIText bestScore;
	public void Start () {
		startTime =0;
		lastUpdated =0;
		check =true;
	}
	
	public void RunCountDown() {
		
		if(MainMenuScript.playClicked){
			lastUpdated += Time.deltaTime;
			
			if(lastUpdated >=0 && lastUpdated< 2) {
				if(check){
					EngineStart.Play();
					check=false;
				}
				
	 			car.rigidbody.isKinematic =true;
				GetComponent<TextMesh>().color = Color.red;
				GetComponent<TextMesh>().text="3";
				Debug.Log("3");
			}
			// Uses > rather than >= 2, so a frame landing exactly on 2 seconds matches no branch
			// and keeps showing the previous text.
			if(lastUpdated >2 && lastUpdated < 3) {
				GetComponent<TextMesh>().color = Color.yellow;
				GetComponent<TextMesh>().text ="2";
				Debug.Log("2");
			 }
			if(lastUpdated >=3 && lastUpdated <4) {
				GetComponent<TextMesh>().color = Color.green;
				GetComponent<TextMesh>().text ="1";
				Debug.Log("1");
			}
			if(lastUpdated >=4 && lastUpdated <5) {
				GetComponent<TextMesh>().text="GO";
				Debug.Log("GO");

	 			// Leaving kinematic mode lets wheel torque move the car again.
	 			car.rigidbody.isKinematic =false;
				TimeGraphics.enabled = true;
				timeText.enabled = true;
			}
			if(lastUpdated >=5 && lastUpdated <6) {
				GetComponent<TextMesh>().text=string.Empty;
			}
		}
	}
	
	public void Update () {
	RunCountDown();	
		
		if(timeUpMenu.active){
		foreach(Touch a in Input.touches){

			if(MenuTimeUp.HitTest(a.position))
			{
				Debug.Log("MainMenuTimeUp");
				TimeUpMenu.active = false;
				MainCamera.camera.active = false;
				MenuCamera.camera.active = true;
				MainMenuItems.active = true;
				timer.points =0;
         		car.rigidbody.isKinematic =true;
         		MainMenuScript.playClicked=false;
				Application.LoadLevel(0);
				
				
			}
			
			//RestartTimeUp
			if(RestartTimeUp.HitTest(a.position))
			{
				score.enabled =true;
				TimeGraphics.enabled = true;
				timer1.GetComponent("GUIText").guiText.enabled =true;
				bestScore.enabled=true;
				TimeUpMenu.active = false;
				timer.points =0;
				score.active =true;
				EngineStart.Play();
				// Zeroing the counter replays the countdown; playClicked must be true for RunCountDown
				// to run it.
				lastUpdated =0;
				Pause.active = true;
				Gear.active = true;
				Accelerator.active = true;
				Brake.active = true;
				CameraView.active = true;
				speedo.active = true;
				MainMenuScript.playClicked=true;
	 			car.rigidbody.isKinematic =true;
	 			// Puts the car back at fixed start coordinates facing 90 degrees of yaw. It stays
	 			// kinematic until the countdown's GO step releases it.
	 			car.position = new Vector3(-420.0723f, -15.92421f, -631.4049f);
	 			// Gives the timer a deadline 40 seconds past the current level time, the same
	 			// offset the Play button uses.
	 			timer.startTime = Time.timeSinceLevelLoad+40;
	 			car.transform.rotation =Quaternion.Euler(0,90,0);
	 			
	 			MenuCamera.camera.active =false;
				MainCamera.camera.active =true;
				
				clock1.active = true;
				clock2.active = true;
				clock3.active = true;
				clock4.active = true;
				clock5.active = true;
				clock6.active = true;
				clock7.active = true;
				clock8.active = true;
				clock9.active = true;
				timer.timeUpCount =0;
			}
			
			}
			
		}
	}
}
