/*
 * When jog1 raises secondActive, waits 17 s, then shows couple1 at z 889, raises jog1's flag and
 * deactivates its own object, so the cycle repeats.
 */
using UnityEngine;

public class jog2 : MonoBehaviour {

	public GameObject couple1;
	public static bool secondActive;
	// Use this for initialization
	public void Start () {
	
	}
	
	public void FixedUpdate () {
		if(secondActive){
			Invoke ("first", 17);
			secondActive = false;
		}

	}

	public void first(){
		couple1.active = true;
		couple1.transform.position = new Vector3(couple1.transform.position.x, couple1.transform.position.y, 889);
		jog1.firstActive = true;
		gameObject.active = false;
	}
}
