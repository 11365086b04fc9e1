/*
 * Closes the pause menu. It restores volume and time scale, resets the scroll container's x to 0
 * and hides it, then hides the panel and shows the pause button. OnClick does this and also clears
 * Control.paused.
 */
using UnityEngine;

[System.Serializable]
public class ResumeBtn : MonoBehaviour {
	
	public GameObject ScrollContainer;
	public GameObject PauseMenuPanel;
	public GameObject pausebtn;
		public void Start () {

	}
	
	public void Update () {
		// Runs every frame, so when Control.paused is cleared anywhere else, the pause menu hides
		// itself without this button being clicked.
		if(!(Control.paused)){
			// PlayerPrefs.GetInt without a default returns 0 when Volume was never saved, which
			// leaves audio muted.
			AudioListener.volume = PlayerPrefs.GetInt("Volume");
			Time.timeScale =1;
			ScrollContainer.active=false;
				RectTransform r = (RectTransform)ScrollContainer.GetComponent(typeof(RectTransform));
			Vector3 dv = r.localPosition;
			dv.x = 0;
			r.localPosition = dv;
			
			PauseMenuPanel.active=false;
			pausebtn.active=true;
		}
	}
	
	public void OnClick () {
		AudioListener.volume = PlayerPrefs.GetInt("Volume");
		Time.timeScale =1;
		ScrollContainer.active=false;
			RectTransform r = (RectTransform)ScrollContainer.GetComponent(typeof(RectTransform));
			Vector3 dv = r.localPosition;
			dv.x = 0;
			r.localPosition = dv;
		
		PauseMenuPanel.active=false;
		pausebtn.active=true;            
		Control.paused=false;
	}
}
