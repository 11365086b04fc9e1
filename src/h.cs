/*
 * Switches to this object's camera, aimed at the car, while the car is more than 3 units above its
 * starting height, and back to MainCamera otherwise.
 */
using UnityEngine;

[System.Serializable]
public class h : MonoBehaviour {
	
	public Transform car;
	public float  carHeight;
	public float  carHeightLatest;
	public Camera MainCamera;
	private bool oneTime;
	public void Start () {
		carHeight=car.position.y;
	}
	
	public void Update () {
		if(car.position.y > carHeight+3){
			carHeightLatest=car.position.y;
			MainCamera.camera.active = false;
			camera.enabled=true;
			transform.LookAt(car);

		}
		else{
			camera.enabled=false;
			MainCamera.camera.active = true;
		}
	}
}
