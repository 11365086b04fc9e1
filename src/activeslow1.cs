using UnityEngine;

public class activeslow1 : MonoBehaviour {
	
	public GameObject nextObject;
	
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	/// <summary>
	/// Runs on every enable, so each re-enable shows nextObject again 0.8 s later.
	/// </summary>
	public void OnEnable () {
		Invoke ("activate", 0.8f);
	}
	
	public void activate () {
		nextObject.active = true;
	}
	
	
	
}
