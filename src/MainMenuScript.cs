/*
 * Controls the main menu around the car. Start hides the driving HUD and main camera and freezes
 * the car. Update toggles a quit menu on Escape and orbits the menu camera around the car. A Play
 * touch sets the static playClicked flag, which starts CountDown's sequence, and swaps the menu
 * for the driving HUD and main camera.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuScript : MonoBehaviour {
	
	public GUITexture menu;
	public GUITexture resume;
	public GUITexture restart;
	public Texture textt;
	public Transform car;
	public GUITexture Accelerator;
	public GUITexture Brake;
	public GUITexture Gear;
	public GUITexture TimeGraphics;
	public GUIText timeText;
	public GUIText speedDigital;
	
	public GUITexture play;
	public GUITexture sound;
	public Camera MainCamera;
	public Camera MenuCamera;
	
	public Transform speedo;
	
public Transform MainMenuItems;

public GUITexture moreApps;
public GUITexture share;
public GUITexture title;

public float PlanetRotateSpeed = -5;
public float OrbitSpeed = 1;
	
	 public Transform PauseMenu;
	
	 public AudioClip MenuSoundClip;
	
	public Transform TimeUpMenu;
	public GUITexture CameraView;
	public GUITexture Pause;
	
	public GUIText score;
	
	/// <summary>
	/// True while the quit menu is open; Update flips it after handling each Escape press.
	/// </summary>
	public static bool quitCheck = false;
	
	public static bool playClicked = false;
	
	public AudioSource EngineStart;
	
     public bool Mute = false;
	
	public bool oneTime =false;

	public Transform quitMenuItems;
	
	public GUIText bestScore;
	
	public bool menuAd;
	
	static MainMenuScript() {
		MainMenuScript.quitCheck = false;
		playClicked = false;
	}
	
	public void Start () {
		Accelerator.enabled = false;
		Brake.enabled = false;
		Gear.enabled=false;
		TimeGraphics.enabled = false;
		timeText.enabled = false;
		speedDigital.enabled=false;
		MainCamera.camera.active = false;
		car.rigidbody.isKinematic=true;
		PauseMenu.active = false;

		TimeUpMenu.active= false;  
		
		CameraView.active = false;
		
		Pause.enabled = false;

		score.active =false;
		
		speedo.active =false;
		
		quitMenuItems.active=false;
		
		bestScore.active=false;
		
		menuAd=false;
		
		// Volume is stored as an int and defaults to 1, which is full volume when nothing was
		// saved.
		AudioListener.volume = PlayerPrefs.GetInt("Volume", 1);
	}
	
	public void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Both checks read quitCheck before it is flipped below, so exactly one branch runs
			// per press. Opening mutes audio and stops time; closing restores both.
			if(!quitCheck){
				AudioListener.volume = 0;
				quitMenuItems.active=true;
				MainMenuItems.active = false;
				Time.timeScale=0;
			}
			if(quitCheck){
			AudioListener.volume = PlayerPrefs.GetInt("Volume", 1);
			quitMenuItems.active=false;
				MainMenuItems.active = true;
				Time.timeScale=1;
			}
			quitCheck = !quitCheck;
		}
		
		if(MainMenuItems.active){
			TimeUpMenu.active= false; 
			if(!menuAd)
				menuAd=true;
		}
		
		// The camera circles the car at 15 degrees per second and stops while the quit menu is
		// open. LookAt still runs every frame.
		if(!quitCheck)
        	transform.RotateAround(car.position,Vector3.up, 15 * Time.deltaTime);
		Debug.Log("rotating");
         transform.LookAt(car); 
         
         
		foreach(Touch a in Input.touches){
		if(!quitCheck &&play.HitTest(a.position)){
			playClicked =true;
			// Sets the timer's deadline 40 seconds after the current level time.
			timer.startTime = 40 +Time.timeSinceLevelLoad;
			
			speedo.active=true;
			
			play.enabled = false;
			sound.enabled =false;
			moreApps.enabled =false;
			share.enabled = false;
			title.enabled = false;
			
			score.active =true;
			bestScore.active=true;
			
			MainMenuItems.active = false;
			Accelerator.enabled = true;
			Brake.enabled = true;
			Gear.enabled=true;
			CameraView.active = true;
			Pause.enabled = true;
			
			Debug.Log("Engine Start");
			EngineStart.Play();
		
			speedDigital.enabled=true;
			
			MainCamera.camera.active = true;
			MenuCamera.camera.active = false;

		}
		}
	}
}
