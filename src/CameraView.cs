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
	
		// Cycles through three presets: chase (8, 15), close (3, -4), then overhead (50, 50). Any
		// other pair matches no branch, so the click does nothing.
		if(CarCameraScript.height1==8 && CarCameraScript.distance1==15){
			CarCameraScript.height1=3;
			CarCameraScript.distance1=-4;
		}
		else if(CarCameraScript.height1==3 && CarCameraScript.distance1==-4){
			CarCameraScript.height1=50;
			CarCameraScript.distance1=50;
		}
		else if(CarCameraScript.height1==50 && CarCameraScript.distance1==50){
			CarCameraScript.height1=8;
			CarCameraScript.distance1=15;
		}
	}
}
