/*
 * Drives the selection screen's character: it resets the CoinCollider counters, makes sure a
 * CoinsValT balance exists and displays it, and moves the character forward with its x position
 * pinned. A coroutine cycles through trick animations, with skate1 as the fallback. Escape starts
 * an async load of scene 0 and shows a progress bar.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

[System.Serializable]
public class selectionMenu : MonoBehaviour {
 
	
	public bool oneTime;
	public Text CoinsDisplay;
	public AsyncOperation Loading; // Level Load
	public GameObject LoadingScreen; // Image Load
	public GameObject LoadingBarFG; 
	public GameObject UpgradeMenu;
	public GameObject gameoverMenu;
	public GameObject MissionsMenu;
	
	public virtual void  Start() {
		CoinCollider.CoinsCollected = 0;
		CoinCollider.CoinBonusScore = 0;
		
		animation.CrossFade("skate1");
		oneTime = true;
		
		if(!PlayerPrefs.HasKey("CoinsValT")) {
			PlayerPrefs.SetInt("CoinsValT", 0);
		}
		
		CoinsDisplay.text = PlayerPrefs.GetInt("CoinsValT").ToString();
		LoadingScreen.active = false;


	}
	
	
	
	public virtual void  UpgradeFalse () {
		
		
	}
	

	
	
	public virtual void LateUpdate () {
		// Moves 30 units per second along local forward, independent of frame rate.
		transform.Translate( ( Vector3.forward ) * (Time.deltaTime * ( 30 )) );

		// Escape, read every frame, starts an async load of scene 0 and shows the loading screen.
		if (Input.GetKeyUp(KeyCode.Escape)) {

				Loading = Application.LoadLevelAsync(0); //This is the first level in build settings

			LoadingScreen.active = true;
		}
		
	}
	
	public virtual void FixedUpdate () {


		if(Loading != null) // for level load
			LoadingBarFG.transform.localScale = new Vector2(Loading.progress * 0.2408212f, 0.2408212f);


		// oneTime allows only one animation coroutine at a time; the coroutine sets it back to
		// true after its 30-second cycle, which starts the next cycle.
		if(oneTime == true){
			
			StartCoroutine(animationsRandom());
			
			oneTime = false;
		}
		
		// Falls back to skate1 only when none of the six listed clips is playing.
		if(!animation.IsPlaying("360kickflip"))
			if(!animation.IsPlaying("boardGrab1"))
			   if(!animation.IsPlaying("kickflip"))
			      if(!animation.IsPlaying("noseGrind"))
				     if(!animation.IsPlaying("idle"))
				     if(!animation.IsPlaying("ollie 1"))
			animation.CrossFade("skate1");
		
		
		
		
		
	    Vector3 tempPos = transform.position;
		// Pins x every physics step, so only y and z change as the character moves.
		tempPos.x = 1037.87f;  
		transform.position = tempPos;




	

	}
		
	
	
	public virtual IEnumerator animationsRandom () {
		
		yield return new WaitForSeconds(5);

		animation.CrossFade("360kickflip");

		yield return new WaitForSeconds(5);
		
		animation.CrossFade("boardGrab1");
		
		yield return new WaitForSeconds(5);
		
		animation.CrossFade("kickflip");

		yield return new WaitForSeconds(5);
		
		animation.CrossFade("noseGrind");
		
		yield return new WaitForSeconds(5);
		
		animation.CrossFade("ollie 1");

		yield return new WaitForSeconds(5);
		
		animation.CrossFade("idle");
		oneTime = true;


	}
	

	
	public virtual void Main () {
	}
}
