using UnityEngine;

[System.Serializable]
public class quitmenuBtn : MonoBehaviour {



	
	//The Yes, No, Cancel of exit dialogue box is handled by this script
	[System.NonSerialized]
	public static bool quitActive = false; //Boolean Check
	public GameObject Playbtn;
	public GameObject Optionsbtn;

	
	public virtual void Start () {
		//after Start, exit button is not clicked
		 quitActive = false;
	
	} 
	
	
	public virtual void Update ()  {
		
	
	
	}
	
	public virtual void  yesClick() {
		//User Press yes, game closes
		Application.Quit();
		
	
	}
	
	public virtual void  noClick() {
		
		Playbtn.active=true;
		Optionsbtn.active=true;
		gameObject.transform.parent.gameObject.active=false;
		quitActive = false ;
	}
	
	/// <summary>
	/// Showing the dialog hides Play and Options, and hiding it shows them again.
	/// </summary>
	public virtual void  OnEnable() {
		Playbtn.active=false;
		Optionsbtn.active=false;
		
	}
	
	public virtual void  OnDisable() {
		
		Playbtn.active=true;
		Optionsbtn.active=true;
	}

	public virtual void Main () {
	}
}
