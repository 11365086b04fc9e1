using UnityEngine;

[System.Serializable]
public class moreApps : MonoBehaviour {
	
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	/// <summary>
	/// Tap handler is empty; this component does nothing.
	/// </summary>
	public virtual void OnMouseDown() {
	}
}
