/*
 * Shows the car's rounded speed as text, so 37.4 becomes "37kph".
 */
using UnityEngine;

[System.Serializable]
public class speed : MonoBehaviour {
	public WheelCollider BackWheelCollider;
	public float currentSpeed;
	public Transform car;
	private string speedString;
	
	public virtual void Start () {
	}
	public virtual void OnGUI(){
	currentSpeed = car.rigidbody.velocity.magnitude;
	
	// Above 250 the text is not updated, so the last value shown stays on screen.
	if (currentSpeed <=250){
	
	GetComponent<GUIText>().guiText.fontSize=30;
	currentSpeed = Mathf.Round(currentSpeed);
	
	// {000} is just argument 0 with no format given.
	speedString = string.Format("{000}kph", currentSpeed);
	GetComponent<GUIText>().text = speedString;
		}
	}
}
