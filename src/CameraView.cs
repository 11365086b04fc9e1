/*
 * Cycles the car camera through three views on each click by rewriting CarCameraScript's static
 * height and distance: 8/15, then 3/-4, then 50/50, then back to 8/15.
 */
using UnityEngine;

[System.Serializable]
public class CameraView : MonoBehaviour {
	
	public Camera MainCamera;
	public GUITexture CameraButton;
	
	public void Start () {
		
	}
	
	public void Update () {
		
	}
	
	public void OnMouseDown () {
	
		if(CarCameraScript.height==8 && CarCameraScript.distance==15){
			CarCameraScript.height=3;
			CarCameraScript.distance=-4;
		}
		else if(CarCameraScript.height==3 && CarCameraScript.distance==-4){
			CarCameraScript.height=50;
			CarCameraScript.distance=50;
		}
		else if(CarCameraScript.height==50 && CarCameraScript.distance==50){
			CarCameraScript.height=8;
			CarCameraScript.distance=15;
		}
	}
}
