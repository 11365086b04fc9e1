/*
 * Runs the in-game pause menu. Escape or a click on this object's pause button opens it, and
 * touches on its Resume, Menu and Restart buttons leave it. While the menu object is active,
 * Update freezes time, mutes audio and hides the gameplay and speedometer items. While it is
 * inactive, Update forces time back to normal and hides the three buttons. Restart resets the
 * static state in timer, the car's pose and the clock pickups, and Menu resets points and reloads
 * scene 0; both read and write statics shared with MainMenuScript and timer.
 */
using UnityEngine;
[System.Serializable]
public class PauseScript : MonoBehaviour {
public Transform PauseMenu;
public GUITexture Resume;
public GUITexture Menu;
public Transform pauseMenuItems;
public GUITexture Restart;
public GUIText score;

public Camera MainCamera;
public Camera MenuCamera;
public Transform MainMenuItems;
public Transform car;
public Transform speedo;
 static public bool restartApplication;
public AudioSource EngineStart;
public bool pauseAd;
public Transform GamePlayItems;
public GameObject clock1;
public GameObject clock2;
public GameObject clock3;
public GameObject clock4;
public GameObject clock5;
public GameObject clock6;
public GameObject clock7;
public GameObject clock8;
public GameObject clock9;
public bool pauseCheck;
public virtual void Start (){
	pauseAd = false;
}

public virtual void Update (){
// Escape only works after play has been clicked in the main menu, and it flips the menu and this
// object's own pause button in opposite directions.
if(MainMenuScript.playClicked == true && Input.GetKeyDown (KeyCode.Escape)) {
	PauseMenu.active = (PauseMenu.active == true)? false:true;
	GetComponent<GUITexture>().guiTexture.enabled = (!GetComponent<GUITexture>().guiTexture.enabled)? true:false;
}
// The timeScale test makes this setup run only on the first frame of a pause, because timeScale is
// 0 on every frame after it.
if(PauseMenu.active == true && Time.timeScale > 0){
	Time.timeScale = 0;
	Restart.enabled = true;
	Menu.enabled = true;
	Resume.enabled = true;
	GamePlayItems.active = false;
	}

// Runs on every unpaused frame, so a timeScale other than 1 set elsewhere is put back to 1 here.
if (PauseMenu.active == false){
	Time.timeScale = 1;
	GamePlayItems.active = true;
	Restart.enabled = false;
	Menu.enabled = false;
	Resume.enabled = false;
		}

if(PauseMenu.active == true){
	speedo.active =false;
	}

if (PauseMenu.active == true){
	AudioListener.volume = 0;
	}


foreach (Touch t in Input.touches){
	if(pauseMenuItems.active==true){
		if (Resume.HitTest(t.position)){
		GetComponent<GUITexture>().guiTexture.enabled = true;
		// Restores the saved volume of 0 or 1, falling back to 1 when nothing was saved.
		AudioListener.volume = PlayerPrefs.GetInt("Volume", 1);
		PauseMenu.active = false;
		Restart.enabled = true;
		Menu.enabled = true;
		Resume.enabled	= true;
		speedo.active = true;
		}
		if (Menu.HitTest(t.position))
		{
		PauseMenu.active = false;
		MainCamera.camera.active = false;
		MenuCamera.camera.active = true;
		MainMenuItems.active = true;
		Restart.enabled = false;
		Menu.enabled = false;
		Resume.enabled = false;
		timer.points=0;
		car.rigidbody.isKinematic = true;
		MainMenuScript.playClicked = false;
		Application.LoadLevel (0);
		}
		if (Restart.HitTest(t.position)){
			GetComponent<GUITexture>().guiTexture.enabled = true;
			AudioListener.volume = PlayerPrefs.GetInt("Volume", 1);
			Debug.Log ("restart");
			timer.startTime = 40;
			EngineStart.Play ();
			PauseMenu.active = false;
			Restart.enabled = false;
			Menu.enabled = false;
			Resume.enabled = false;
			timer.points=0;
			speedo.active = true;
			score.active = true;
			CountDown.lastUpdated = 0;
			MainMenuScript.playClicked = true;
			car.rigidbody.isKinematic = true;
			Vector3 carPosition = car.position;
			carPosition.x = -420.0723f;
			carPosition.y = -15.92421f;
			carPosition.z = -631.4049f;
			car.position = carPosition;
			// timer shows startTime plus 7 minus level time, so this gives a fresh 47 seconds on
			// the clock.
			timer.startTime = Time.timeSinceLevelLoad + 40;
			car.transform.rotation = Quaternion.Euler(0,90,0);
			MenuCamera.camera.active = false;
			MainCamera.camera.active = true;
			clock1.active = true;
			clock2.active = true;
			clock3.active = true;
			clock4.active = true;
			clock5.active = true;
			clock6.active = true;
			clock7.active = true;
			clock8.active = true;
			clock9.active = true;
		}
	}	

}
}
public virtual void OnMouseUpAsButton (){
}

/// <summary>
/// Opening the menu here leaves the time freeze and muting to the next Update.
/// </summary>
public virtual void OnMouseDown (){
	Debug.Log ("MouseDownPause");
	PauseMenu.active = true;
	Restart.enabled = true;
	Menu.enabled = true;
	Resume.enabled = true;
	GetComponent<GUITexture>().guiTexture.enabled = false;

}
}
