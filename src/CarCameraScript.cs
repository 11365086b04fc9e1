/*
 * Follows the car with a camera whose offset comes from the static height and distance fields, so
 * another script can switch views by writing them. FixedUpdate picks a target yaw and widens the
 * field of view with speed. LateUpdate eases toward that yaw and height, then places the camera.
 */
using UnityEngine;

[System.Serializable]
public class CarCameraScript : MonoBehaviour {
	
	public Transform car;
	public static int distance;
	public static int height;
	public float zoomRatio= 0.5f;
	public float defaultFOV= 60;
	
	private Vector3 rotationVector;
	
	public void Start () {
		height = 8;
		distance = 15;
	}
	public void LateUpdate () {
		float wantedRotationAngle = rotationVector.y;
		float wantedHeight = car.position.y + height ;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Lerping by Time.deltaTime closes only a frame-sized fraction of the gap each frame; at
		// 60 fps that is about 1.7%, so the camera lags behind the car.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, Time.deltaTime);
		
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle , 0);
		transform.position = car.position;
		// The camera is placed distance units behind the car along the smoothed yaw; a negative
		// distance puts it in front.
		transform.position -= currentRotation * Vector3.forward * distance;
		Vector3 position = transform.position;
		position.y = currentHeight;
		transform.position = position;
	
		// Only the 8/15 and 50/50 views aim at the car. Any other pair, such as the 3/-4 view,
		// copies the x, y and z quaternion components of the car's rotation into the camera's
		// instead.
		if(height == 8 && distance == 15) 

			transform.LookAt(car);
		
		else if(height == 50 && distance == 50) 
			transform.LookAt(car);

		
		else{	
			Quaternion rotation = transform.rotation;
			rotation.y = car.rotation.y;
			transform.rotation = rotation;
			
			rotation = transform.rotation;
			rotation.x =  car.rotation.x;
			transform.rotation = rotation;
			rotation = transform.rotation;
			rotation.z =  car.rotation.z;
			transform.rotation = rotation;
		}

	}
	
	public void FixedUpdate () {
		
		float speed = car.rigidbody.velocity.magnitude;
		
		float tempTurnAngle = speed * 13 ;
		
			Vector3 localVelocity = car.InverseTransformDirection(car.rigidbody.velocity);
			if (localVelocity.z < 0) { 
				if(tempTurnAngle <= 180)
					rotationVector.y = car.eulerAngles.y + tempTurnAngle;
			} else 
				rotationVector.y = car.eulerAngles.y;
			

		camera.fieldOfView = defaultFOV + speed * zoomRatio * Time.deltaTime;
		
	}
}
