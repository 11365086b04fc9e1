using UnityEngine;

/// <summary>
/// Has no behaviour; the tap and frame callbacks are empty.
/// </summary>
[System.Serializable]
public class PlayAdHide : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnMouseDown () {
	}

}
