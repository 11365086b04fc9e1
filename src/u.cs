using UnityEngine;


/// <summary>
/// Starts gameplay from the selection menu and shows the tilt and swipe tutorials only on first
/// play.
/// </summary>
[System.Serializable]
public class u : MonoBehaviour {
	
	//This script starts gameplay from the selection menu and shows the tilt coins and swipe up tutorials on first play.
	public GameObject CamSmoothFollow;
	public GameObject CamSelection;
	//CamSmoothFollow is main camera that moves along with character
	//CamSelection is cam that show game in selection mmenu. And this is deactive after user selection play
	public GameObject terrain1Trigger;
	public GameObject terrain1copyTrigger;
    //Terrain bounds to reset the orientation and position of terrain  
	public Coins CoinsScript;
	public RandomObstacles Obstacles;
	public Control CharacterControl;
	public selectionMenu selectionMenuScript;
    //these are game script which character takes. selectionMenu script is deactive at the moment of start of the game.
	public GameObject GamePlayPanel;
	public GameObject SelectionMenuPanel;
	//UI items
	public GameObject TiltCoins;
	public GameObject SwipeUp;
	//UI Tutorial
	public GameObject bike;

	public GameObject lock1;
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	
	public Texture clothes1;
	public Texture clothes2;
	public Texture clothes3;
	public Texture clothes4;
	public Texture clothes5;
	public GameObject femaleCivilian;
	
	public virtual void Start () {
		
		
		
		
		
		// Once the tilt tutorial has been seen, the invisibility flag is set on every later start.
		if(PlayerPrefs.HasKey("TiltCollectCoins"))
			
			PlayerPrefs.SetInt("DoubleTapToActivateInvsibility",1);
		
		
		
		
	}

	
	public virtual void FixedUpdate () {
		
		// The flag is cleared after use so a restart triggers playSelection only once.
		if(PlayerPrefs.GetInt("restart") == 1) {
			playSelection();
			PlayerPrefs.SetInt("restart", 0);
		}
		
	}



	
	public virtual void playSelection () {
		
		CamSmoothFollow.active = true;
		CamSelection.active = false;
		CharacterControl.enabled = true;
		GamePlayPanel.active = true;
        //The bike UI Tutorial disappears after 15 seconds  
       Invoke("DeActivateBike",15);
		if(!PlayerPrefs.HasKey("TiltCollectCoins")) {
			// First play only: coins start after 5 seconds and ActivateCoins stores
			// "TiltCollectCoins", so later runs enable coins at once.
			Invoke("ActivateCoins",5);
		} else
			CoinsScript.enabled = true;
		
		//On first play "ActivateCoins()" is Invoked, otherwise coins are enabled right away
		
		if(!PlayerPrefs.HasKey("SwipeToJump")) {
			// First play only: obstacles start after 18 seconds, after the tilt tutorial (5 + 8
			// seconds) has ended.
			Invoke("ActivateObstacles",18);
		} else
			Obstacles.enabled = true;
		
		//On first play "ActivateObstacles()" is Invoked, otherwise obstacles are enabled right away
		
		selectionMenuScript.enabled = false;

		SelectionMenuPanel.active = false;
		//Deactivate selection menu UI
	}
	
	public virtual void DeActivateBike () {
		bike.active = false;
		//First invoke for bike UI Tutorial 
	}
	
	public virtual void ActivateCoins () {
	
		CoinsScript.enabled = true;
		TiltCoins.active = true;
		PlayerPrefs.SetInt("TiltCollectCoins",1);
		//coins script is active. UI Tutorial active. Tilt tutorial invokes
		
		Invoke("TiltCoinsDeactive",8);
	} 
	
	public virtual void TiltCoinsDeactive () {
		//After 8 seconds tilt tutorial is hidden
		TiltCoins.active = false;
	}
	
	public virtual void ActivateObstacles () {
	
		Obstacles.enabled = true;
		SwipeUp.active = true;
	} 
	
	
	/// <summary>
	/// Terrain respawn triggers are turned on 1 second after the swipe tutorial is hidden.
	/// </summary>
	public virtual void SwipeUpDeactivate () {
		SwipeUp.active = false;
		Invoke("ActivateRespawning",1);
	}
	

public virtual void ActivateRespawning () {
	
	terrain1Trigger.active = true;
	terrain1copyTrigger.active = true;
	} 
 
	public virtual void Main () {
	}
}
