/*
 * Mutes audio by saving Volume as 0 and applying it, then swaps to soundOff. Start does this
 * whenever the saved value is not 1, including when the Volume key is missing.
 */
using UnityEngine;

[System.Serializable]
public class soundOn : MonoBehaviour {
	
	public GameObject soundOff;
	public GameObject bh;
	
	
	public virtual void Start () {
		if(PlayerPrefs.GetInt("Volume") != 1)
			Click();
		
		
	} 
	
	public virtual void Update () {
		
		
	} 
	
	public virtual void Click () {
		
		PlayerPrefs.SetInt("Volume", 0);
		AudioListener.volume  = PlayerPrefs.GetInt("Volume");
		soundOff.active = true;
		bh.active = false;
		
	}
	
	public virtual void Main () {
	}
}
