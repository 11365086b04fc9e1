/*
 * On click, shows the upgrade menu panel and then sets two animator flags to start the menu
 * transitions.
 */
using UnityEngine;

public class UpgradeClick : MonoBehaviour {
	public GameObject UpgradeMenuPanel;
	public Animator UpgradeMenuAnimator;
	public Animator GameOverMenuAnimator;
	public GameObject gameplayPanel;
	
	public void Start () {
	
	}
	
	public void  FixedUpdate (){
	
	}
	
	public void UpgradeActive () {
		UpgradeMenuPanel.active = true;
	}
	
	public void OnClick () {
		UpgradeActive ();
		// UpgradeBackClicked resets these same two flags to false, so the two buttons open and
		// close the menu as a pair.
		UpgradeMenuAnimator.SetBool ("UpgradeClicked", true);
		GameOverMenuAnimator.SetBool ("UpgradePressed", true);
	}
	
	public void panelFalse () {
		gameplayPanel.active = false;
	}
	
	
	
}
