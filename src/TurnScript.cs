/*
 * Shows a red "TURN AHEAD" warning for one second whenever something enters this trigger.
 */
using UnityEngine;
[System.Serializable]
public class TurnScript : MonoBehaviour {
public GUIText TurnText;

	// Use this for initialization
public virtual void Start () {

	}
	
	// Update is called once per frame
public virtual void Update () {

	}

	public virtual void OnTriggerEnter(Collider col){
	TurnText.enabled = true;
	TurnText.fontSize = 70;
	TurnText.color = Color.red;
	Debug.Log("Turn");
		TurnText.guiText.text = "TURN AHEAD";
	// Invoke finds hideTurnText by its name, so renaming that method stops the warning from being
	// hidden.
	Invoke ("hideTurnText",1);
	Debug.Log ("Enter collided");
	}
	
	public virtual void hideTurnText(){
	TurnText.enabled = false;
	}
	
}
