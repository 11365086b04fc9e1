using UnityEngine;

public class more : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	/// <summary>
	/// Opens the publisher's store page when the More button is pressed.
	/// </summary>
	public void moreClick () {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=EvraRia");
	}
}
