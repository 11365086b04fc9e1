using UnityEngine;
using System.Collections;

public class bikeTranslate : MonoBehaviour {

	public GameObject character;
	public bool once;
	public bool onceAnim;


	// Use this for initialization
	public IEnumerator Start () {

		once = false;
		onceAnim = false;
		yield return new WaitForSeconds (1.5f);
		transform.animation.CrossFade ("DriveLoop1");
	}
	
	// Update is called once per frame
	public void  LateUpdate () {
			
			// Started every frame; each run moves one frame's step. Runs started before once is set
			// wait 1.5 s, set it and move nothing, so the bike moves once a frame.
			StartCoroutine (translate ());
			if(!onceAnim){
				StartCoroutine (wheelie ());
				onceAnim = true;
			}



	}
	
	public IEnumerator translate () {

			if(!once){
				yield return new WaitForSeconds (1.5f);
				once = true;
				yield break;
			}
		
		character.animation.CrossFade ("skate1");
		// Bike moves along its local up and the rider along local forward, both at 23 units per
		// second.
		transform.Translate (Vector3.up*Time.deltaTime*23);
		character.transform.Translate (Vector3.forward*Time.deltaTime*23);
	}


	/// <summary>
	/// Repeats every 20 s: wheelie at 10 s, drift at 20 s, then clearing onceAnim lets LateUpdate
	/// restart it.
	/// </summary>
	public IEnumerator wheelie () {
			yield return new WaitForSeconds(10);
			animation.CrossFade ("wheelie");
			yield return new WaitForSeconds (10);
			animation.CrossFade ("Drift");
			onceAnim = false;
	}

}
