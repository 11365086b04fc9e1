/*
 * If FemaleSkaterWithBoardCustom exists, shows the swipe-to-jump animation until SwipeToJump has
 * been saved, then clears the flag three seconds later.
 */
using UnityEngine;

[System.Serializable]
public class swipeUpTutorial : MonoBehaviour {
	
	
	public Animator SwipeUp;
	
	
	
	public virtual void Start () {
		
		
		
		if(GameObject.Find("FemaleSkaterWithBoardCustom")!=null)
		{
			
			SwipeUp = (Animator) GameObject.Find("SwipetoJump").GetComponent(typeof(Animator));

			
			if(!PlayerPrefs.HasKey("SwipeToJump")) {
				SwipeUp.SetBool("SwipeUPAnim", true);
				
			}
			
			Invoke("SwipeUP", 3f);
			// Saving the key after the check means the animation is shown only on the first load.
			PlayerPrefs.SetInt("SwipeToJump",1);
		}
	}
	
	public virtual void Update () {
	
	}
	
	public virtual void SwipeUP () {
		SwipeUp.SetBool("SwipeUPAnim", false);
	}

	public virtual void Main () {
	}
}
