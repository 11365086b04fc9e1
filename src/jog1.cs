/*
 * Works with jog2 to take turns between two jogging couples. Seventeen seconds after its flag is
 * raised, it shows couple2 at z 976.8, raises jog2's flag and deactivates its own object.
 */
using UnityEngine;

public class jog1 : MonoBehaviour {

	public static bool firstActive;
	public GameObject couple2;
	public int count;

	// Use this for initialization
	public void Start () {
		firstActive = true;
	}
	
	public void FixedUpdate () {

			if(firstActive)
						Invoke ("second", 17);
		// Clearing the flag right after the check means only one Invoke is scheduled per handoff.
		firstActive = false;

	}

	public void second(){
		couple2.active = true;
		couple2.transform.position = new Vector3(couple2.transform.position.x, couple2.transform.position.y,976.8f);
		jog2.secondActive = true;
		count++;
		gameObject.active = false;
	}
	
	}
