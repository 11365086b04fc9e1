/*
 * Mirrors the left-turn trigger for a right turn: on entry, or within the one-second window it
 * opens, a set Control.right turns the character to yaw 180 and leaves its rigidbody free to move
 * only along x.
 */
using UnityEngine;

public class AutoTurnTerrain2 : MonoBehaviour 
{
	public GameObject character;
	public bool MidTurnTriggerDesert;
	// Use this for initialization
	void Start () 
	{
		MidTurnTriggerDesert = false;
	}

	void LateUpdate()
	{
		if (Control.DoubleTap == true && ShaderSwitching.progressBarFull == true )
			Control.right = true;

		if (MidTurnTriggerDesert == true && Control.right == true) {
			character.transform.localEulerAngles = new Vector3 (character.transform.localEulerAngles.x, 180, character.transform.localEulerAngles.z);
			character.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
			character.transform.rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionX;

		}

	}

	void OnTriggerEnter()
	{
		if (Turnterrain2Active.NowTurnDesert == true && Control.right == true) {
			character.transform.localEulerAngles = new Vector3 (character.transform.localEulerAngles.x, 180, character.transform.localEulerAngles.z);
			character.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
			character.transform.rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionX;
		}
		// Control.right is cleared on entry, so unless NowTurnDesert was also set, it must be set
		// again inside the window, by input or by the double-tap rule in LateUpdate, to turn.
		Control.right = false;
		MidTurnTriggerDesert = true;
		Invoke ("DesertTurnReset", 1);
	}

	void DesertTurnReset()
	{
		MidTurnTriggerDesert = false;
		Control.right = false;
		Turnterrain2Active.NowTurnDesert = false;
	}
}
