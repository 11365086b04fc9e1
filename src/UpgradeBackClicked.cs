/*
 * On click, closes the upgrade menu by clearing the two animator flags that UpgradeClick sets, and
 * hides the not-enough-coins panel.
 */
using UnityEngine;

public class UpgradeBackClicked : MonoBehaviour {

	public Animator UpgradeMenuAnimator;
	public Animator GameOverMenuAnimator;
	public GameObject NotEnoughCoinsPanel;
	
	public void Start () {
		Invoke ("DelayStart", 0.5f);
	}
	
	public void DelayStart () {
		
	}
	
	
	public void OnClick () {
		UpgradeMenuAnimator.SetBool ("UpgradeClicked", false);
		GameOverMenuAnimator.SetBool ("UpgradePressed", false);
		NotEnoughCoinsPanel.active = false;
	}
	
	
	
}
