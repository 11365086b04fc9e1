using UnityEngine;

public class moveTowards : MonoBehaviour {

	public GameObject instantiatedRagdoll;
	public RaycastHit hit1;
	public Ray ray1;

	// Use this for initialization
	public void Start () {
		// Schedules InvokeHeyzap to run two seconds after Start.
		Invoke("InvokeHeyzap",2);
	}

	public void InvokeHeyzap () {
	}

	// Update is called once per frame
	public void LateUpdate () {
	
	}

	public void FixedUpdate(){
	}
}
