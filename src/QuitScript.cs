/*
 * Drives the quit confirmation dialog. While it is active it keeps the pause and time-up menus
 * hidden, and a touch on Yes quits the application. A touch on No restores the saved volume, hides
 * the dialog, shows the main menu again and clears MainMenuScript.quitCheck.
 */
using UnityEngine;
[System.Serializable]
public class QuitScript : MonoBehaviour {
public GUITexture yes;
public GUITexture no;
public Transform pauseMenuItems;
public Transform timeUpMenuItems;
public Transform MainMenuItems;
	// Use this for initialization
public virtual void Start () {
	pauseMenuItems.active = false;
	timeUpMenuItems.active = false;
	}
	
	// Update is called once per frame
public virtual void Update () {
	pauseMenuItems.active = false;
	timeUpMenuItems.active = false;
	foreach (Touch t in Input.touches)
	{
		if (yes.HitTest(t.position))
		{
			Application.Quit();
			Debug.Log ("Quit");
		}
		if(no.HitTest(t.position))
		{
			AudioListener.volume = PlayerPrefs.GetInt("Volume", 1);
			this.transform.active = false;
			MainMenuItems.active = true;
			MainMenuScript.quitCheck = false;
		}
	}
	}
}
