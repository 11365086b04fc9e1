/*
 * On click, opens one of two missions panels, chosen by a saved mission counter, then starts that
 * panel's animation and the game-over menu's animation.
 */
using UnityEngine;

public class UpgradeClicked : MonoBehaviour {

	public GameObject MissionsPanel;
	public GameObject MissionsPanel2;
	public Animator MissionAnimator;
	public Animator GameOverMenuAnimator;

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	public void OnClick () {
			// Any stored value other than 3 shows the first panel, including the default 0 when
			// the key is missing; exactly 3 shows the second panel.
			if(PlayerPrefs.GetInt ("Mission1ObsCount")!= 3){
				MissionsPanel.active = true;
				// The animator is looked up by name only after the panel is activated, because
				// GameObject.Find returns only active objects.
				MissionAnimator= GameObject.Find ("MissionsPanel").GetComponent ("Animator") as Animator;
			} else {
				MissionsPanel2.active = true;
				MissionAnimator= GameObject.Find ("MissionsPanel2").GetComponent ("Animator") as Animator;
			}
			GameOverMenuAnimator = GameObject.Find ("PanelGameOver").GetComponent ("Animator") as Animator;
			MissionAnimator.SetBool ("MissionsClicked", true);
			GameOverMenuAnimator.SetBool ("UpgradePressed", true);
	}
	

}
