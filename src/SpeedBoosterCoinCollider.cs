/*
 * A spinning pickup that turns on the speed booster when anything enters its trigger, counts the
 * pickup and then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class SpeedBoosterCoinCollider : MonoBehaviour {


	public virtual void Start () {
		
	}
	
	public virtual void LateUpdate () {
	 // Spins at 70 degrees per second about Y, whatever the frame rate.
	 transform.Rotate(0,70 * Time.deltaTime,0);	
	}
	public virtual void Update () {
		
		 
	}
	public virtual void OnTriggerEnter(){
	PowerUps.SpeedBoosterActive = true;
	PowerUps.OneTimeBooster = false;
	ShaderSwitching.OneTimeBooster = false;
	Stats.PowerUpsCount++;
	// Keeps a running pickup total in PlayerPrefs from one session to the next.
	PlayerPrefs.SetInt("PowerUpsValL",PlayerPrefs.GetInt("PowerUpsValL")+1);
	Destroy(gameObject);
	}
}
