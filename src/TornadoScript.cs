/*
 * Moves the object forward at 1 unit per second in its local space and sways it sideways at 4
 * units per second.
 */
using UnityEngine;

public class TornadoScript : MonoBehaviour {


	 public bool right;
	 public bool left;
	 public GameObject turnCube1;


	// Use this for initialization
	public void Start () {
		right = false;
		left = false;

	}



	public void  LateUpdate  (){

				// Entering the band from 450.8 to 451.8 in world z turns the sway left, and the
				// band from 446.5 to 447.5 turns it right. Between the bands the last direction
				// holds, and before the first band is reached there is only forward motion.
				if(transform.position.z <= 451.8f && transform.position.z >= 450.8f){
						left = true;
						right = false;
				} else if(transform.position.z <= 447.5f && transform.position.z >= 446.5f){
						right = true;
						left = false;
				}

				if(right)	transform.Translate(Vector3.right * 4 * Time.deltaTime);
			
				else	if(left)	transform.Translate(Vector3.left * 4 * Time.deltaTime);

				transform.Translate(Vector3.forward * 1 * Time.deltaTime);
	}


	
}
