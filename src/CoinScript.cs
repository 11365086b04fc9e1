/*
 * On any trigger entry, hides this object and sets the static timeBooster flag.
 */
using UnityEngine;

[System.Serializable]
public class CoinScript : MonoBehaviour {
	
	public static bool timeBooster;
	
	static CoinScript() {
		CoinScript.timeBooster = false;
	}
	
	public void OnTriggerEnter (Collider info) {
		Debug.Log("collected");
		gameObject.active = false;
		timeBooster=true;
	}
}
