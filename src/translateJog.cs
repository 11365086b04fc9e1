/*
 * Moves its object forward along its local axis at 3.5 units per second, scaled by frame time.
 */
using UnityEngine;

[System.Serializable]
public class translateJog : MonoBehaviour {

	public translateJog () {
	}

	
	public virtual void Start () {

	
	}
	
	
	public virtual void LateUpdate () {
		transform.Translate( ( Vector3.forward ) * (Time.deltaTime * ( 3.5f )) );
		//movement of male civilian
	}
	
	public virtual void Main () {
	}
}
