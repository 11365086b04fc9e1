/*
 * Toggles the static gearPressed flag on each click and swaps the button texture to match:
 * gearForward when false, gearBackward when true. CarControlScript reads the flag to reverse the
 * rear motor torque.
 */
using UnityEngine;

[System.Serializable]
public class GearScript : MonoBehaviour {
	
	public static bool gearPressed = false;
	public GUITexture gearTexture;
	public Texture gearForward;
	public Texture gearBackward;
	
	static GearScript() {
		GearScript.gearPressed = false;
	}
	
	public void Start () {
		GetComponent("GUITexture").guiTexture.texture = gearForward;
		gearPressed = false;
	}
	
	public void Update () {
		
		
	}
	
	public void OnMouseDown () {
		gearPressed = !gearPressed;
		
	Debug.Log("Gear Pressed");
		
		if(gearPressed == false)
			{
			GetComponent("GUITexture").guiTexture.texture = gearForward;
			}
			else
				{
				GetComponent("GUITexture").guiTexture.texture = gearBackward;
				}
		
		
	}
}
