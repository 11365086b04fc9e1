/*
 * Hides the back, purchase, menu and selection buttons while this panel is enabled and shows them
 * again when it is disabled. okayClicked deactivates the parent object, which disables this script
 * and brings the buttons back.
 */
using UnityEngine;

[System.Serializable]
public class notenoughcoinsokay : MonoBehaviour {
	
	
	public GameObject backbutton;
	public GameObject purchasebutton;
	public GameObject backmenu;
	public GameObject selectionpurchase;


	
	
	
	


		
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
	
	public virtual void okayClicked () {
		gameObject.transform.parent.gameObject.active=false;
	}
	
	public virtual void OnEnable () {
		backbutton.active = false;
		purchasebutton.active = false;
		backmenu.active = false;
		selectionpurchase.active = false;
	
	}
	
	public virtual void OnDisable () {
		
		backbutton.active = true;
		purchasebutton.active = true;
		backmenu.active = true;
		selectionpurchase.active = true;
	}
	
	public virtual void Main () {
	}
}
