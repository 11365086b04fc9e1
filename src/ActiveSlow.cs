 using UnityEngine;

/// <summary>
/// Turns on nextObject 0.2 seconds after this object is enabled, so each re-enable schedules
/// another activation.
/// </summary>
public class ActiveSlow : MonoBehaviour {

	public GameObject nextObject;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable()
	{
		Invoke ("activate", 0.2f);
	}

	void activate()
	{
		nextObject.active=true;
	}
}
