/*
 * Exposes a static acceleratorPressed flag for other scripts to poll. Each frame it is cleared,
 * then set again if any touch lands on this object's GUITexture.
 */
using UnityEngine;

[System.Serializable]
public class AcceleratorScript : MonoBehaviour {
	
	public static bool acceleratorPressed;
	
	static AcceleratorScript() {
		AcceleratorScript.acceleratorPressed = false;
	}
	
	public void Start () {
	   
	   }
	   
	   public void Update () {
	   	acceleratorPressed=false;
	   	
	  foreach (Touch a in Input.touches){
	    	if (((GUITexture)GetComponent(typeof(GUITexture))).HitTest(a.position))
	    		acceleratorPressed = true;
	     }
	     
	   	
	   }
	   public void OnMouseDown () { 
	   }
	   
	   public void OnMouseUp () {
	   	acceleratorPressed=false;
	   }
}
