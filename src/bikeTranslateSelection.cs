/*
 * Animates a bike on a selection screen. It loops a drive clip and plays a wheelie and then a
 * drift on a repeating 20-second cycle. It also eases the bike backward while the camera-follow
 * object is active.
 */
using UnityEngine;
using System.Collections;

public class bikeTranslateSelection : MonoBehaviour {
	
	public GameObject character;
	public bool once;
	public bool onceAnim;
	public GameObject CamSmoothFollow;


	// Use this for initialization
	public void Start () {
		onceAnim = false;
		transform.animation.CrossFade ("DriveLoop1");
	}
	
	// Update is called once per frame
	public void  LateUpdate () {
		translate();
		// onceAnim stays true while wheelie runs, and wheelie clears it at the end, so the next
		// LateUpdate starts a new cycle.
		if(!onceAnim){
			StartCoroutine (wheelie ());
			onceAnim = true;
		}
		
		// Whenever neither special clip is playing, the bike returns to the drive loop.
		if(!animation.IsPlaying ("wheelie") && !animation.IsPlaying ("Drift")){
			transform.animation.CrossFade ("DriveLoop1");
		}


		if(CamSmoothFollow.active){
			// Moves 0.004 local units toward -z on each frame, so the speed depends on the frame
			// rate.
			transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,transform.localPosition.z-0.004f);
		}
		
	}

	public void FixedUpdate () {
	
	}

	

	
	public void translate () {
	}
	
	
	public IEnumerator wheelie () {
		yield return new WaitForSeconds(10);
		animation.CrossFade ("wheelie");
		yield return new WaitForSeconds (10);
		animation.CrossFade ("Drift");
		onceAnim = false;
	}
	
}
