/*
 * If FemaleSkaterWithBoardCustom is in the scene, plays the swipe-down tutorial only while
 * SwipeDownPrefs is unsaved and clears the Animator flag after three seconds.
 */
using UnityEngine;

[System.Serializable]
public class swipeDownTutorial : MonoBehaviour {
	
	
	public Animator SwipeDown;
	
	
	
	public virtual void Start () {
		//When UI Tutorial is active, attached Animator is activated.
		
		if(GameObject.Find("FemaleSkaterWithBoardCustom")!=null)
		{
			
			SwipeDown = (Animator) GameObject.Find("SwipeDown").GetComponent(typeof(Animator));

			
			if(!PlayerPrefs.HasKey("SwipeDownPrefs")) {
				SwipeDown.SetBool("SwipeDownAnim", true);
				
			}
			
			Invoke("SwipeDOWN", 3f);
			// The key is saved after the check, so later loads skip the animation.
			PlayerPrefs.SetInt("SwipeDownPrefs",1);
		} 
	}
	
	public virtual void Update () {
	
	}
	
	public virtual void SwipeDOWN () {
		
		SwipeDown.SetBool("SwipeDownAnim", false);
	}

	public virtual void Main () {
	}
}
