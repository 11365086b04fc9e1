/*
 * Provides a shareClicked handler for a share button; its body is empty.
 */
using UnityEngine;

[System.Serializable]
public class sharebtn : MonoBehaviour {

	
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
	
	public virtual void shareClicked () {
		
	}

	public virtual void Main () {
	}
}
