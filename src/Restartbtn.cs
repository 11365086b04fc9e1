/*
 * On click, restores the saved volume, stores 1 under "restart" in PlayerPrefs, unpauses time and
 * loads level 1.
 */
using UnityEngine;

[System.Serializable]
public class Restartbtn : MonoBehaviour {

	
	public void Start () {

	}
	
	public void Update () {
	}
	
	public void OnClick () {
	AudioListener.volume = PlayerPrefs.GetInt("Volume");
         	PlayerPrefs.SetInt("restart",1);
          	Time.timeScale = 1;
          	Application.LoadLevel(1);
	}
}
