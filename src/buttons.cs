using UnityEngine;

public class buttons : MonoBehaviour {

	public Transform cityRoad;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	public void OnGUI() {
		// Loads scene index 0.
		if(GUI.Button(new Rect(0,0,100,50),"Restart"))
			Application.LoadLevel(0);
			
		// Moves to the city road and faces 180 degrees on y, keeping the x and z rotation.
		if(GUI.Button(new Rect(100,0,100,50),"CITY"))
		{
			transform.position = cityRoad.transform.position;
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 180,transform.localEulerAngles.z);
		}
	}
}
