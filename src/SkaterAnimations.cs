/*
 * Plays skater animation clips chosen by number.
 */
using UnityEngine;
[System.Serializable]
public class SkaterAnimations : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	/// <summary>
	/// Numbers 1 to 6 cross-fade to idle, skate, ollie, lean right, lean left and board grab, and
	/// any other number leaves the current animation playing.
	/// </summary>
	public virtual void Anim(int AnimNo) {	
		if(AnimNo==1){
		animation.CrossFade("idle");
		     }
	  else if(AnimNo==2){
		animation.CrossFade("skate1");
	    	 }
	  else if(AnimNo==3){
		animation.CrossFade("ollie 1");
	    	}
	  else if(AnimNo==4){
		animation.CrossFade("leanRight1");
		     }
	  else if(AnimNo==5){
		animation.CrossFade("leanLeft1");
		     }
	  else if(AnimNo==6){
		animation.CrossFade("boardGrab");
		     }
	
	}
}
