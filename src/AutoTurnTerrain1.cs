/*
 * Turns the character left when a turn trigger is crossed, reading and clearing the shared static
 * flags in Control and Turnterrain1Active. A turn happens in one of two ways: on trigger entry, if
 * NowTurn and Control.left are already set, or during the one-second window that entry opens, when
 * LateUpdate sees Control.left. Turning sets yaw to 90 and leaves the rigidbody free to move only
 * along z.
 */
using UnityEngine;

public class AutoTurnTerrain1 : MonoBehaviour 
{
	public GameObject character;
	public bool MidTurnTriggerCoastal;
	public GameObject collide;
	public Animator SwipetoTurn;
	// Use this for initialization
	void Start () 
	{
		MidTurnTriggerCoastal = false;
		SwipetoTurn = GameObject.Find ("SwipetoTurn").GetComponent(typeof(Animator))as Animator;
	}

	void SwipeTurnDeactivate()
	{
		SwipetoTurn.SetBool ("SwipeToTurn", false);
	}

	void FixedUpdate()
	{
		// The stored key makes the swipe hint play only once: within 40 units it is shown, cleared
		// a second later, and never shown again.
		if (!PlayerPrefs.HasKey ("SwipeToTurn"))
		{
			if(Vector3.Distance(character.transform.position,transform.position) < 40)
			{
				SwipetoTurn.SetBool ("SwipeToTurn", true);
				Invoke ("SwipeTurnDeactivate", 1);
				PlayerPrefs.SetInt ("SwipeToTurn", 1);
			}
		}
	}
	void LateUpdate()
	{
		if (Control.DoubleTap == true && ShaderSwitching.progressBarFull==true )
			
			Control.left = true;

		if (MidTurnTriggerCoastal == true && Control.left == true) {
			character.transform.localEulerAngles = new Vector3 (character.transform.localEulerAngles.x, 90, character.transform.localEulerAngles.z);
			character.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
			character.transform.rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionZ;
		}


	}

	void OnTriggerEnter()
	{
		
		if (Turnterrain1Active.NowTurn == true && Control.left == true) {
			character.transform.localEulerAngles = new Vector3 (character.transform.localEulerAngles.x, 90, character.transform.localEulerAngles.z);
			character.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
			character.transform.rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionZ;

		}
		Control.left = false;
		MidTurnTriggerCoastal = true;
		Invoke ("CoastalTurnReset", 1);
	}

	/// <summary>
	/// Clears Control.left and ends the window opened by the trigger.
	/// </summary>
	void CoastalTurnReset()
	{
		MidTurnTriggerCoastal = false;
		Control.left = false;
		Turnterrain1Active.NowTurn = false;
	}
}
