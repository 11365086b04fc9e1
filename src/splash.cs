using UnityEngine;
using System.Collections;

[System.Serializable]
public class splash : MonoBehaviour {
	
	public virtual IEnumerator Start () {
		
		//First scene is "SplashScene" which loads after 3 seconds. 
		
          Time.timeScale = 1;
		  // Time scale is reset to 1 first, since WaitForSeconds uses scaled time and would
		  // otherwise wait longer or never.
		  yield return new WaitForSeconds(3.0f);
		
		  Application.LoadLevel("MainMenu");
		
	 
	}
	
	public virtual void Update () {
	
	}
	
	public virtual void Main () {
	}
}
