/*
 * Turns audio on by saving Volume as 1 and applying it to the AudioListener, then shows soundOn
 * and hides bg.
 */
using UnityEngine;

[System.Serializable]
public class soundOff : MonoBehaviour {

	
	public GameObject soundOn;
	public GameObject bg;
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
	public virtual void Click () {
		
		
		
		PlayerPrefs.SetInt("Volume", 1);
		AudioListener.volume  = PlayerPrefs.GetInt("Volume");
		soundOn.active = true;
		bg.active = false;
		
	}

	public virtual void Main () {
	}
}
