/*
 * Only logs "share" when this object is clicked.
 */
using UnityEngine;

[System.Serializable]
public class ShareScript : MonoBehaviour {

public virtual void Start () {
	}
public virtual void Update () {

	}
public virtual void OnMouseDown() {
	Debug.Log ("share");
	}	
}
