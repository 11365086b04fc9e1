/*
 * Plays a scripted conversation between two speakers as a timed coroutine, then fades the screen
 * and brings in the character and biker objects. Each line shows only the speaker's dialog box and
 * sets that speaker's text mesh, then waits 4 seconds before the next line. The static check flag
 * is set on the first Start and keeps its value when the scene is loaded again, because static
 * fields are not tied to the scene.
 */
using UnityEngine;
using System.Collections;

public class dialogsComplete : MonoBehaviour {
	public GameObject MaleDialogBox;
	public GameObject FemaleDialogBox;
	public TextMesh maleTextMesh;
	public TextMesh femaleTextMesh;
	public FadeInOut Fade;
	public GameObject character;
	public GameObject biker;
	public static bool check;
	// Use this for initialization
	public void Start () {
		// Restores normal time in case an earlier scene left it scaled, because every
		// WaitForSeconds below runs on scaled time.
		Time.timeScale = 1;
		StartCoroutine(Conversation());
		if(!check)	check = true;
	}

	public void FixedUpdate(){

	}
	
	public IEnumerator Conversation () {
		
		
		
		yield return new WaitForSeconds(2);
		
		
		
		MaleDialogBox.active =  false;
		FemaleDialogBox.active = true;
		femaleTextMesh.text = "Alan! You told me once \nabout our future tour \nto Australia.";
		yield return new WaitForSeconds(4);
		
		MaleDialogBox.active =  true;
		FemaleDialogBox.active = false;
		maleTextMesh.text = "Yeah, I remember that,\nso what?";
		yield return new WaitForSeconds(4);
		
		
		MaleDialogBox.active =  false;
		FemaleDialogBox.active = true;
		femaleTextMesh.text = "I was thinking that \nnow is a good time to \ngo on our dream tour.";
		yield return new WaitForSeconds(4);
		
		MaleDialogBox.active = true;
		FemaleDialogBox.active =  false;
		maleTextMesh.text = "Oh baby! It is not \npossible now";
		yield return new WaitForSeconds(4);
		
		MaleDialogBox.active =  false;
		FemaleDialogBox.active = true;
		femaleTextMesh.text = "I already knew that \nyou would make \nsomething up.";
		yield return new WaitForSeconds(4);
		
		
		MaleDialogBox.active = true;
		FemaleDialogBox.active =  false;
		maleTextMesh.text = "Please try to \nunderstand \nmy situation.";
		yield return new WaitForSeconds(4);
		
		MaleDialogBox.active =  false;
		FemaleDialogBox.active = true;
		femaleTextMesh.text = "To Hell with you and \nyour situation";
		yield return new WaitForSeconds(4);
		
		MaleDialogBox.active = true;
		FemaleDialogBox.active =  false;
		maleTextMesh.text = "Hey, be calm. We will \ngo next year.\nI promise.";
		yield return new WaitForSeconds(4);
		
		MaleDialogBox.active =  false;
		FemaleDialogBox.active = true;
		femaleTextMesh.text = "I dont want to go \nnext year. I want to go \n NOW.";
		yield return new WaitForSeconds(4);
		
		
		
		MaleDialogBox.active = true;
		FemaleDialogBox.active =  false;
		maleTextMesh.text = "I am not cancelling the \ntrip. All i am asking \n for is just some time.";
		yield return new WaitForSeconds(4);
		
		MaleDialogBox.active =  false;
		FemaleDialogBox.active = true;
		femaleTextMesh.text = "I know you better than \nanyone. You are always \nfull of excuses.";
		yield return new WaitForSeconds(4);
		
		// The same speaker continues, so only the text changes and the box visibility stays as it
		// is.
		femaleTextMesh.text = "I am tired of all this \n so am breaking up with \nyou. Bye";
		yield return new WaitForSeconds(4);
		
		MaleDialogBox.active =  false;
		FemaleDialogBox.active = true;

		// The fade out starts 50 s after Start: a 2 s opening wait plus twelve 4 s lines.
		Fade.fadeOut();

		yield return new WaitForSeconds(3);
		Fade.fadeIn();
		yield return new WaitForSeconds(0.28f);

		// These objects appear about 53.28 s after Start: 50 s of dialog, a 3 s fade-out wait,
		// then 0.28 s after fadeIn.
		character.active = true;
		biker.active = true;
	}





}
